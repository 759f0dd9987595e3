// Plain stand-in for the Revit API (a CAD host that is not rebuilt): see DB.cs.
using System.Collections.Generic;
using System.Windows.Media;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Events;
using Autodesk.Revit.UI.Events;

namespace Autodesk.Revit.UI
{
    public enum Result
    {
        Failed = -1,
        Succeeded = 0,
        Cancelled = 1
    }

    public class UIDocument
    {
        public UIDocument(Document document)
        {
            Document = document;
        }

        public Document Document { get; }
    }

    /// <summary>
    /// The running host, with the document that is open in front, if any.
    /// </summary>
    public class UIApplication
    {
        public UIDocument ActiveUIDocument { get; set; }
    }

    public class ExternalCommandData
    {
        public UIApplication Application { get; set; }
    }

    public interface IExternalApplication
    {
        Result OnStartup(UIControlledApplication application);

        Result OnShutdown(UIControlledApplication application);
    }

    public interface IExternalCommand
    {
        Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements);
    }

    public interface IExternalCommandAvailability
    {
        bool IsCommandAvailable(UIApplication applicationData, CategorySet selectedCategories);
    }

    public interface IExternalEventHandler
    {
        void Execute(UIApplication app);

        string GetName();
    }

    /// <summary>
    /// Raise queues the handler; the host runs the queued handlers when it is idle.
    /// </summary>
    public class ExternalEvent
    {
        private static readonly Queue<IExternalEventHandler> Raised = new Queue<IExternalEventHandler>();

        private readonly IExternalEventHandler _handler;

        private ExternalEvent(IExternalEventHandler handler)
        {
            _handler = handler;
        }

        public static ExternalEvent Create(IExternalEventHandler handler)
        {
            return new ExternalEvent(handler);
        }

        public void Raise()
        {
            lock (Raised)
            {
                Raised.Enqueue(_handler);
            }
        }

        /// <summary>
        /// The host's part: runs the handlers raised so far, in order.
        /// </summary>
        public static void RunRaised(UIApplication application)
        {
            while (true)
            {
                IExternalEventHandler handler;
                lock (Raised)
                {
                    if (Raised.Count == 0)
                    {
                        return;
                    }

                    handler = Raised.Dequeue();
                }

                handler.Execute(application);
            }
        }
    }

    public class PushButtonData
    {
        public PushButtonData(string name, string text, string assemblyName, string className)
        {
            Name = name;
            Text = text;
            AssemblyName = assemblyName;
            ClassName = className;
        }

        public string Name { get; }

        public string Text { get; }

        public string AssemblyName { get; }

        public string ClassName { get; }

        public string AvailabilityClassName { get; set; }

        public ImageSource LargeImage { get; set; }
    }

    public class RibbonPanel
    {
        public RibbonPanel(string tabName, string name)
        {
            TabName = tabName;
            Name = name;
        }

        public string TabName { get; }

        public string Name { get; }

        public List<PushButtonData> Items { get; } = new List<PushButtonData>();

        public void AddItem(PushButtonData itemData)
        {
            Items.Add(itemData);
        }
    }

    /// <summary>
    /// What Revit hands an add-in at start: records the ribbon tabs and panels created.
    /// </summary>
    public class UIControlledApplication
    {
        public List<string> RibbonTabs { get; } = new List<string>();

        public List<RibbonPanel> RibbonPanels { get; } = new List<RibbonPanel>();

        public event System.EventHandler<ViewActivatedEventArgs> ViewActivated;

        public void CreateRibbonTab(string tabName)
        {
            RibbonTabs.Add(tabName);
        }

        public RibbonPanel CreateRibbonPanel(string tabName, string panelName)
        {
            var panel = new RibbonPanel(tabName, panelName);
            RibbonPanels.Add(panel);
            return panel;
        }

        /// <summary>
        /// The host's part: a view of the document came to the front.
        /// </summary>
        public void ActivateView(Document document)
        {
            ViewActivated?.Invoke(this, new ViewActivatedEventArgs { Document = document });
        }
    }
}

namespace Autodesk.Revit.UI.Events
{
    public class ViewActivatedEventArgs : RevitAPIEventArgs
    {
        public Document Document { get; set; }
    }
}
