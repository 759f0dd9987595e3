/*
 * Declares an exporter that takes colour options, accepts coloured triangles one at a time and
 * writes them to an OBJ path.
 */
using Qualelio.Client.Revit.Common.Entities;

namespace Qualelio.Client.Revit.Common.Services
{
    public interface IFaceExportService
    {
        void Init(bool isAddColor, bool isMoreTransparent);
        int EmitMeshTriangle(MeshTriangle triangle, Autodesk.Revit.DB.Color color, int shininess, int transparency);
        void ExportTo(string objFilePath);
    }
}
