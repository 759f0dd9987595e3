// Example: one short program that does Revit's part for the add-in, on the Revit API stand-in.
// It starts the add-in, opens a project document, presses the ribbon button, keeps the WPF
// dispatcher running while the library window is open, runs the external events that the window
// raises when idle, and at the end lists the families loaded into the document. Windows only.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Threading;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Qualelio.Client.BimLib.Revit.User;

namespace RevitHost
{
    public static class Program
    {
        [STAThread]
        public static int Main(string[] args)
        {
            // The built assemblies are not signed with the keys that the add-in's strong names
            // give, so they are found by their simple names in this folder.
            AppDomain.CurrentDomain.AssemblyResolve += (sender, e) =>
            {
                var path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, new AssemblyName(e.Name).Name + ".dll");
                return File.Exists(path) ? Assembly.LoadFrom(path) : null;
            };

            var controlledApplication = new UIControlledApplication();
            var plugIn = new PlugIn();
            Console.WriteLine("OnStartup: {0}", plugIn.OnStartup(controlledApplication));
            var panel = controlledApplication.RibbonPanels.Single();
            var button = panel.Items.Single();
            Console.WriteLine("Tab '{0}', panel '{1}', button '{2}' ({3})", panel.TabName, panel.Name, button.Text, button.ClassName);

            var document = new Document(args.Length > 0 ? Path.GetFullPath(args[0]) : Path.Combine(Path.GetTempPath(), "Project.rvt"));
            var application = new UIApplication { ActiveUIDocument = new UIDocument(document) };
            controlledApplication.ActivateView(document);

            var buttonAssembly = Assembly.LoadFrom(button.AssemblyName);
            var availability = (IExternalCommandAvailability)buttonAssembly.CreateInstance(button.AvailabilityClassName);
            Console.WriteLine("Button available: {0}", availability.IsCommandAvailable(application, new CategorySet()));

            var command = (IExternalCommand)buttonAssembly.CreateInstance(button.ClassName);
            var message = string.Empty;
            Console.WriteLine("Button pressed: {0}", command.Execute(new ExternalCommandData { Application = application }, ref message, new ElementSet()));

            // Revit's idle time: the import that the window raised runs here, on this thread.
            var idle = new DispatcherTimer(TimeSpan.FromMilliseconds(100), DispatcherPriority.ApplicationIdle, (sender, e) =>
            {
                ExternalEvent.RunRaised(application);
                if (PluginData.ImportFamilyWindow == null)
                {
                    Dispatcher.CurrentDispatcher.InvokeShutdown();
                }
            }, Dispatcher.CurrentDispatcher);
            idle.Start();
            Dispatcher.Run();

            Console.WriteLine("Families loaded: {0}", string.Join(", ",
                new FilteredElementCollector(document).OfClass(typeof(Family)).Select(f => f.Name)));
            return plugIn.OnShutdown(controlledApplication) == Result.Succeeded ? 0 : 1;
        }
    }
}
