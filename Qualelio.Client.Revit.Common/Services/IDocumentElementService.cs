/*
 * Declares operations that list a Revit document's element ids of a given type and delete one
 * element or many by id.
 */
using System.Collections.Generic;
using Autodesk.Revit.DB;

namespace Qualelio.Client.Revit.Common.Services
{
    public interface IDocumentElementService
    {
        IList<ElementId> GetAllElementIdListByType(Document document, System.Type type);
        void DeleteElementList(Document document, IEnumerable<ElementId> collection);
        bool DeleteElement(Document document, ElementId item);
    }
}
