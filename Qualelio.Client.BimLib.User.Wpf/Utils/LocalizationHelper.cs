/*
 * Looks up a Telerik localized string and returns the key itself when the lookup yields null.
 */
using Telerik.Windows.Controls;

namespace Qualelio.Client.BimLib.User.Wpf.Utils
{
    public static class LocalizationHelper
    {
        public static string GetString(string key) =>
            LocalizationManager.GetString(key) ?? key;
    }
}
