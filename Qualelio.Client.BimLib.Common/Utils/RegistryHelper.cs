namespace Qualelio.Client.BimLib.Common.Utils
{
    using Microsoft.Win32;

    public static class RegistryHelper
    {
        /// <summary>
        /// Reads a value under HKEY_LOCAL_MACHINE; null when the key or the value is missing.
        /// </summary>
        public static string GetValueFromRegistry(string keyPath, string valueName)
        {
            using (var key = Registry.LocalMachine.OpenSubKey(keyPath))
            {
                return key?.GetValue(valueName)?.ToString();
            }
        }
    }
}
