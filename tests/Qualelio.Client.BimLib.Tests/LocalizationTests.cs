/*
 * Checks that texts come from the Resource locale once InitLocalization has run, with an unknown
 * key given back unchanged, and that the Telerik tools path is built from the install location in
 * the registry.
 */
using System.IO;
using Autofac;
using Microsoft.Win32;
using Qualelio.Client.BimLib.Common.Telerik.Services;
using Qualelio.Client.BimLib.User.Locale;
using Qualelio.Client.BimLib.User.Wpf.Utils;
using Xunit;

namespace Qualelio.Client.BimLib.Tests
{
    public class LocalizationTests
    {
        [Fact]
        public void TextsComeFromTheLocaleAndAnUnknownKeyStaysAsItIs()
        {
            using (var container = AppContainer.Build(AppContainer.NewTempFolder()))
            {
                // LocalizationHelper reads from the manager passed here, so this call must come
                // before any GetString.
                container.Resolve<ILocalizationService>().InitLocalization(Resource.ResourceManager);

                Assert.Equal(Resource.app_label_window_files, LocalizationHelper.GetString("app.label.window.files"));
                // Only checks that this key resolves to something other than itself.
                Assert.NotEqual("app.label.ribbon.tab.name", LocalizationHelper.GetString("app.label.ribbon.tab.name"));
                // A missing key comes back as the key text, not as null or an exception.
                Assert.Equal("app.label.unknown", LocalizationHelper.GetString("app.label.unknown"));
            }
        }

        [Fact]
        public void TelerikPathIsUnderTheRegisteredLocation()
        {
            var location = AppContainer.NewTempFolder();
            // Writes under HKLM, so the test needs rights to create that key; TelerikPathHelper
            // reads its "location" value.
            using (var key = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Qualelio Software\BimLib\User"))
            {
                key.SetValue("location", location);
            }

            Assert.Equal(Path.Combine(location, @"Tools\Telerik"), TelerikPathHelper.Get());
        }
    }
}
