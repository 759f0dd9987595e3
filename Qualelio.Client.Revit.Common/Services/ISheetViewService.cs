/*
 * Declares listing a document's sheets and views, finding a view by name, and exporting a view,
 * given either directly or by name, to an image while returning a string.
 */
using System.Collections.Generic;
using Autodesk.Revit.DB;

namespace Qualelio.Client.Revit.Common.Services
{
    public interface ISheetViewService
    {
        IList<View> CreateSheetViewList(Document document, bool isIncludeSheet, bool isIncludeView);
        View GetViewByName(Document document, string viewName);
        string ExportViewToImage(Document document, View view, ImageExportOptions exportOptions);
        string ExportViewToImage(Document document, string viewName, ImageExportOptions exportOptions);
    }
}
