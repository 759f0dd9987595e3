namespace Qualelio.Client.BimLib.Common.Wpf.Utils
{
    using Microsoft.Win32;

    public static class SystemDialogHelper
    {
        /// <summary>
        /// The chosen path, or null when the dialog is cancelled.
        /// </summary>
        public static string ShowSaveFileDialog(string title, string fileName, string filter)
        {
            var dialog = new SaveFileDialog { Title = title, FileName = fileName };
            if (!string.IsNullOrEmpty(filter))
            {
                dialog.Filter = filter;
            }

            return dialog.ShowDialog() == true ? dialog.FileName : null;
        }
    }
}
