/*
 * Declares importing a size table file, which reports an optional error type, or a family file
 * into a document.
 */
using Autodesk.Revit.DB;

namespace Qualelio.Client.Revit.Common.Services
{
    public interface IFamilyDocumentService
    {
        FamilySizeTableErrorType? ImportSizeTable(Document document, string filePath );
        bool Import(Document document, string filePath, IFamilyLoadOptions familyLoadOptions);
    }
}
