/*
 * Fixed preview file name and a fallback image location for elements.
 */
namespace Qualelio.Client.BimLib.User.Wpf.Constants.ViewModel
{
    internal static class Element
    {
        internal static class FileName
        {
            public const string Preview = "Preview.jpg";
        }

        /// <summary>
        /// WPF pack URI that points at an image resource compiled into this assembly.
        /// </summary>
        public const string DefaultImagePath =
            "pack://application:,,,/Qualelio.Client.BimLib.User.Wpf;component/Resources/Images/DefaultElementImage.jpeg";
    }
}
