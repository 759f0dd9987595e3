namespace Qualelio.Client.BimLib.Common.Wpf.Utils
{
    using System.IO;

    public static class FilesystemHelper
    {
        /// <summary>
        /// True when another handle holds the file, so it cannot be opened for exclusive use.
        /// </summary>
        public static bool IsFileLocked(string path)
        {
            try
            {
                using (new FileStream(path, FileMode.Open, FileAccess.ReadWrite, FileShare.None))
                {
                    return false;
                }
            }
            catch (IOException)
            {
                return true;
            }
        }
    }
}
