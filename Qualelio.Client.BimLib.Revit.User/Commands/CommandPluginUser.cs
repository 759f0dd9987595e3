/*
 * Runs the command behind the ribbon button. It stores the Revit application and active document
 * in the static PluginData, initializes the component helper and localization from the shared
 * container, and resolves the import-family handler and wraps it in an external event. It then
 * shows the library window. Only one window is kept: if one is already open it is restored and
 * activated instead of being created again, and its Closed handler clears the stored reference so
 * the next run creates a fresh window. Any exception is shown in a message box and the command
 * reports failure.
 */
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Qualelio.Client.BimLib.Common.Telerik.Services;
using Qualelio.Client.BimLib.Common.Wpf.Utils;
using Qualelio.Client.BimLib.Revit.User;
using Qualelio.Client.BimLib.Revit.User.Commands;
using Qualelio.Client.BimLib.User.Locale;
using Qualelio.Client.BimLib.User.Wpf.Utils;
using Qualelio.Client.BimLib.User.Wpf.ViewModels;
using Qualelio.Client.BimLib.User.Wpf.Views;
using System;
using System.Diagnostics;
using System.Windows;
using Autofac;
using WindowState = System.Windows.WindowState;

namespace Qualelio.Client.BimLib.Revit.User.Commands
{
        [TransactionAttribute(TransactionMode.Manual)]
        [RegenerationAttribute(RegenerationOption.Manual)]
        [JournalingAttribute(JournalingMode.NoCommandData)]
    public class CommandPluginUser : IExternalCommand
    {
            public Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
            {
                try
                {
                    DoAction(commandData);
                }
                catch (Exception exception)
                {
                    MessageBox.Show(exception.ToString());
                    return Result.Failed;
                }

                return Result.Succeeded;
            }


            private void DoAction(ExternalCommandData commandData)
            {
                PluginData.Application = commandData.Application;
                PluginData.CurrentDocument = commandData.Application.ActiveUIDocument.Document;

                ComponentHelper.Init(PluginData.Container);
                PluginData.Container.Resolve<ILocalizationService>().InitLocalization(Resource.ResourceManager);
                // A new handler and ExternalEvent replace the previous ones in PluginData on every
                // run; RevitImportElementCommand reads both from there when the user imports an
                // element.
                PluginData.ImportFamilyHandler = PluginData.Container.Resolve<ImportFamilyExternalEventCommand>();
                PluginData.ImportFamilyExternalEvent = ExternalEvent.Create(PluginData.ImportFamilyHandler);

                ShowWindow();
            }

            private void ShowWindow()
            {
                // A minimized window is restored first, because activating it alone would leave it
                // minimized.
                if (PluginData.ImportFamilyWindow != null)
                {
                    if (PluginData.ImportFamilyWindow.WindowState == WindowState.Minimized)
                    {
                        PluginData.ImportFamilyWindow.WindowState = WindowState.Normal;
                    }
                    PluginData.ImportFamilyWindow.Activate();
                    return;
                }

                PluginData.ImportFamilyWindow = ComponentHelper.ShowWindow<LibraryFormView, LibraryViewModel>(false, Process.GetCurrentProcess().MainWindowHandle);
                PluginData.ImportFamilyWindow.Closed += WindowClosed;
            }

            private void WindowClosed(object sender, EventArgs e)
            {
                // Only a LibraryFormView sender clears the stored reference.
                if (sender is LibraryFormView)
                {
                    PluginData.ImportFamilyWindow = null;
                }
            }
    }
}
