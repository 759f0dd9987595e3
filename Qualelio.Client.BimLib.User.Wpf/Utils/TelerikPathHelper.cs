/*
 * Builds the path of the Telerik binaries folder by joining a location value read from the
 * registry with the Telerik bin subfolder constant.
 */
using System.IO;
using Qualelio.Client.BimLib.Common.Utils;
using Qualelio.Client.BimLib.User.Constants.App;
using Qualelio.Client.BimLib.User.Constants.App.Path;

namespace Qualelio.Client.BimLib.User.Wpf.Utils
{
    public class TelerikPathHelper
    {
        public static string Get()
        {
            var location = RegistryHelper.GetValueFromRegistry(Registry.Base, Registry.Location);
            return Path.Combine(location, Bin.Telerik);
        }
    }
}
