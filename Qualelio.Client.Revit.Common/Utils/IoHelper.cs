using System;
using System.IO;

namespace Qualelio.Client.Revit.Common.Utils
{
    public static class IoHelper
    {
        /// <summary>
        /// True when the file name's extension is ext (with its dot), ignoring case.
        /// </summary>
        public static bool IsExtEqual(string fileName, string ext)
        {
            return string.Equals(Path.GetExtension(fileName), ext, StringComparison.OrdinalIgnoreCase);
        }
    }
}
