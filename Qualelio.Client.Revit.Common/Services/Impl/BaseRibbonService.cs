using System.IO;
using System.Linq;
using System.Resources;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Autodesk.Revit.UI;

namespace Qualelio.Client.Revit.Common.Services.Impl
{
    /// <summary>
    /// Builds ribbon tabs, panels and buttons; a derived service names each button's command class,
    /// text, assembly, availability class and images.
    /// </summary>
    public abstract class BaseRibbonService
    {
        protected abstract string PlugInPath { get; }

        protected abstract string AvailabilityClassName { get; }

        protected abstract ResourceManager ResourceManager { get; }

        protected abstract string GetClassNameByCode(string code);

        protected abstract string GetCommandNameText(string code);

        protected void CreateRibbonTab(UIControlledApplication application, string tabName)
        {
            application.CreateRibbonTab(tabName);
        }

        protected RibbonPanel CreateRibbonPanel(UIControlledApplication application, string tabName, string panelName)
        {
            return application.CreateRibbonPanel(tabName, panelName);
        }

        /// <summary>
        /// With isCheckAvailability the button is only enabled while the AvailabilityClassName class
        /// allows it. The image is the resource named after the code in camel case: "plugin.user"
        /// gives pluginUser.
        /// </summary>
        protected PushButtonData CreateButton(string code, bool isCheckAvailability)
        {
            var buttonData = new PushButtonData(code, GetCommandNameText(code), PlugInPath, GetClassNameByCode(code));
            if (isCheckAvailability)
            {
                buttonData.AvailabilityClassName = AvailabilityClassName;
            }

            buttonData.LargeImage = GetImage(GetImageName(code));
            return buttonData;
        }

        private static string GetImageName(string code)
        {
            var parts = code.Split('.');
            return parts[0] + string.Concat(parts.Skip(1).Select(p => p.Length == 0 ? p : char.ToUpperInvariant(p[0]) + p.Substring(1)));
        }

        /// <summary>
        /// The image resource holds the file's bytes (a png), which the default resource reader
        /// reads.
        /// </summary>
        private ImageSource GetImage(string name)
        {
            var bytes = ResourceManager.GetObject(name) as byte[];
            if (bytes == null)
            {
                return null;
            }

            using (var stream = new MemoryStream(bytes))
            {
                return BitmapFrame.Create(stream, BitmapCreateOptions.None, BitmapCacheOption.OnLoad);
            }
        }
    }
}
