/*
 * Declares creating an OBJ model file from a Revit document, returning a success flag.
 */
using Autodesk.Revit.DB;

namespace Qualelio.Client.Revit.Common.Services
{
    public interface IObjExportService
    {
        bool CreateObjModel(Document document, string objFilePath);
    }
}
