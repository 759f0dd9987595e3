using Autodesk.Revit.DB;

namespace Qualelio.Client.Revit.Common.Services.Impl
{
    public class FamilyDocumentService : IFamilyDocumentService
    {
        /// <summary>
        /// The document must be a family document. Null when the table was imported.
        /// </summary>
        public FamilySizeTableErrorType? ImportSizeTable(Document document, string filePath)
        {
            var familyId = document.OwnerFamily.Id;
            FamilySizeTableManager.CreateFamilySizeTableManager(document, familyId);
            var errorInfo = new FamilySizeTableErrorInfo();
            if (FamilySizeTableManager.GetFamilySizeTableManager(document, familyId).ImportSizeTable(document, filePath, errorInfo))
            {
                return null;
            }

            return errorInfo.FamilySizeTableErrorType;
        }

        /// <summary>
        /// Runs inside the caller's transaction; the options decide about a family loaded already.
        /// </summary>
        public bool Import(Document document, string filePath, IFamilyLoadOptions familyLoadOptions)
        {
            return document.LoadFamily(filePath, familyLoadOptions, out _);
        }
    }
}
