/*
 * Declares Revit document operations: opening a file, either alone or also activated in the UI,
 * saving the active document, importing a family, closing a document and saving it under another
 * path.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

namespace Qualelio.Client.Revit.Common.Services
{
    public interface IDocumentService
    {
        UIDocument OpenAndActivate(UIApplication application, string filePath);

        UIDocument OpenAndActivate(UIApplication application, string filePath, OpenOptions openOptions,
            bool isDetachAndPrompt );
        bool SaveActiveDocument(UIApplication application );
        bool FamilyImport(Document document, string filePath );
        Document Open(UIApplication application, string filePath, OpenOptions options );
        void CloseDocument(Document document);
        void SaveAs(Document document, string path, SaveAsOptions saOptions );
    }
}
