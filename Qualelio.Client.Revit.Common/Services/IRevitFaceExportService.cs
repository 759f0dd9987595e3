/*
 * Extends the triangle exporter with a method that emits a whole Revit face.
 */
using Autodesk.Revit.DB;

namespace Qualelio.Client.Revit.Common.Services
{
    public interface IRevitFaceExportService : IFaceExportService
    {
        int EmitFace(Face face, Color color, int shininess, int transparency);
    }
}
