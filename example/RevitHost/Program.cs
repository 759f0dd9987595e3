// Example: one short program that does Revit's part for the add-in, on the Revit API stand-in.
// It starts the add-in through its manifest, opens a project document, presses the ribbon button,
// keeps the WPF dispatcher running while the library window is open, runs the external events that
// the window raises when idle, and at the end lists the families loaded into the document. Windows
// only.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Threading;
using System.Xml.Linq;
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
            // As Revit does: the manifest names the add-in's assembly (relative to the manifest's
            // folder) and its IExternalApplication class.
            var manifest = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Qualelio.Client.BimLib.Revit.User.addin");
            var addIn = XDocument.Load(manifest).Root.Element("AddIn");
            var plugInAssembly = Assembly.LoadFrom(Path.Combine(Path.GetDirectoryName(manifest), (string)addIn.Element("Assembly")));
            var plugIn = (IExternalApplication)plugInAssembly.CreateInstance((string)addIn.Element("FullClassName"));

            var controlledApplication = new UIControlledApplication();
            var startup = plugIn.OnStartup(controlledApplication);
            Console.WriteLine("OnStartup: {0}", startup);
            if (startup != Result.Succeeded)
            {
                return 1;
            }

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
