/*
 * Process-wide static state shared by the plugin. PlugIn stores the container at startup. The
 * ribbon command stores the Revit application, document, import handler, external event and open
 * library window. The view-activation handler tracks the active view's document. Being static,
 * these values persist between command runs until they are overwritten. CurrentDocumentPath yields
 * an empty string when no document is stored. IsEmpty is true only when both the command code and
 * the document are cleared, and Set keeps the previous document if no UI document is active.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Qualelio.Client.BimLib.Revit.User.Commands;
using Qualelio.Client.BimLib.User.Wpf.ViewModels;
using Qualelio.Client.BimLib.User.Wpf.Views;
using Autofac;

namespace Qualelio.Client.BimLib.Revit.User
{
    public class PluginData
    {
            public static string SynchronizingLocation { get; set; }

            public static string SynchronizingComment { get; set; }

            public static Document CurrentDocument { get; set; }  

            public static Document CurrentDocumentByActiveView { get; set; }

            public static UIApplication Application { get; set; }

            public static string CurrentCommandCode { get; set; }

            public static string CurrentDocumentPath
            {
                get
                {
                    if (CurrentDocument == null)
                    {
                        return string.Empty;
                    }
                    return CurrentDocument.PathName;
                }
            }


            public static IContainer Container { get; set; }

            public static ExternalEvent ImportFamilyExternalEvent { get; set; }

            public static ImportFamilyExternalEventCommand ImportFamilyHandler { get; set; }

            public static LibraryFormView ImportFamilyWindow { get; set; }

        public static void Empty()
        {
            CurrentCommandCode = string.Empty;
            CurrentDocument = null;
        }

        public static void Set(string code, ExternalCommandData commandData)
        {
            CurrentCommandCode = code;
            Application = commandData.Application;
            if (commandData.Application.ActiveUIDocument != null)
            {
                CurrentDocument = commandData.Application.ActiveUIDocument.Document;
            }
        }

        public static bool IsEmpty()
        {
            return string.IsNullOrEmpty(CurrentCommandCode) && CurrentDocument == null;
        }
    }
}
