namespace Qualelio.Client.BimLib.Common.Wpf.Utils
{
    using System.Diagnostics;

    public static class ShellOpenHelper
    {
        /// <summary>
        /// Opens the file with the program associated with its type.
        /// </summary>
        public static void OpenWith(string path)
        {
            Process.Start(new ProcessStartInfo(path) { UseShellExecute = true });
        }
    }
}
