/*
 * Replaces the global Telerik localization manager with one that reads strings from the supplied
 * resource manager.
 */
using System.Globalization;
using System.Resources;
using Qualelio.Client.BimLib.Common.Telerik.Constants.Culture;

namespace Qualelio.Client.BimLib.Common.Telerik.Services.Impl
{
    public class LocalizationService : ILocalizationService
    {
        public void InitLocalization(
            ResourceManager resourceManager)
        {
            // The culture is fixed to Key.Ru, whatever the current thread culture is.
            global::Telerik.Windows.Controls.LocalizationManager.Manager = new global::Telerik.Windows.Controls.LocalizationManager
            {
                ResourceManager = resourceManager,
                Culture = new CultureInfo(Key.Ru)
            };
        }
    }
}
