/*
 * Localization keys for the settings window, each built by adding a suffix to one shared prefix.
 */
namespace Qualelio.Client.BimLib.User.Wpf.TextConstants.User.Label
{
    internal static class OptionForm
    {
        /// <summary>
        /// Private prefix. Joining constant strings happens at compile time, so the combined keys
        /// remain const.
        /// </summary>
        private const string Key = "app.label.window.settings";

        public const string Title = Key + ".title";
        public const string ServerAddressGroupHeader = Key + ".server.address.group.header";
        public const string ServerAddressGroupDescription = Key + ".server.address.group.description";
    }
}
