/*
 * Lists printable, non-template views of a document, finds one by name, and exports a view to an
 * image file whose path it builds from the export options.
 */
using System.Collections.Generic;
using Autodesk.Revit.DB;
using Qualelio.Client.Revit.Common.Constants.File;

namespace Qualelio.Client.Revit.Common.Services.Impl
{
    public class SheetViewService : ISheetViewService
    {
        public IList<View> CreateSheetViewList(Document document, bool isIncludeSheet, bool isIncludeView)
        {
            var viewList = new List<View>();

            var views = new FilteredElementCollector(document).OfClass(typeof(View)).ToElements();
            foreach (View view in views)
            {
                if (!view.IsTemplate && view.CanBePrinted)
                {
                    // && binds tighter than ||, so isIncludeView admits every printable view
                    // including sheets, while isIncludeSheet alone admits only drawing sheets.
                    if (isIncludeView || isIncludeSheet && view.ViewType == ViewType.DrawingSheet)
                    {
                        viewList.Add(view);
                    }
                }
            }

            return viewList;
        }

        public string ExportViewToImage(Document document, string viewName, ImageExportOptions exportOptions)
        {
            var view = GetViewByName(document, viewName);

            if (view == null)
            {
                // No view with that name gives a bare exception with no message.
                throw new System.Exception();
            }

            return ExportViewToImage(document, view, exportOptions);
        }

        public string ExportViewToImage(Document document, View view, ImageExportOptions exportOptions)
        {
            IList<ElementId> viewIdList = new List<ElementId>();
            viewIdList.Add(view.Id);
            exportOptions.SetViewsAndSheets(viewIdList);

            document.ExportImage(exportOptions);

            // The path is composed, not returned by ExportImage: the options' FilePath, then the
            // file name Revit derives for this view, then the Jpg extension.
            return exportOptions.FilePath + ImageExportOptions.GetFileName(document, view.Id) + Ext.Jpg;
        }

        public View GetViewByName(Document document, string viewName)
        {
            var viewList = CreateSheetViewList(document, false, true);
            foreach (var item in viewList)
            {
                // Only printable non-template views are searched; names compare exactly and the
                // first match wins.
                if (item.Name == viewName)
                {
                    return item;
                }
            }

            return null;
        }
    }
}
