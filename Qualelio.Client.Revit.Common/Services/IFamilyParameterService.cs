/*
 * Declares builders that read a document's family parameters into a FamilyItem, optionally through
 * a catalog text file or by name.
 */
using System.Collections.Generic;
using Autodesk.Revit.DB;
using Qualelio.Client.Revit.Common.Entities;
using FamilyParameter = Qualelio.Client.Revit.Common.Entities.FamilyParameter;

namespace Qualelio.Client.Revit.Common.Services
{
    public interface IFamilyParameterService
    {
        FamilyItem CreateFamilyParameterList(Document document);
        IList<FamilyParameter> CreateEngNameParameterList(IList<FamilyParameter> paramList);
        FamilyItem CreateCatalogParameterList(Document document, string txtFilePath, bool isIncludeFamilyParameters);
        FamilyItem CreateNamedFamilyParameterList(Document document, string name);
    }
}
