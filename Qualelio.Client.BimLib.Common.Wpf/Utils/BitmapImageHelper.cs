namespace Qualelio.Client.BimLib.Common.Wpf.Utils
{
    using System.IO;
    using System.Windows.Media.Imaging;

    public static class BitmapImageHelper
    {
        /// <summary>
        /// The image is loaded at once and frozen, so it can be used from any thread.
        /// </summary>
        public static BitmapImage GetFromByteArray(byte[] data)
        {
            using (var stream = new MemoryStream(data))
            {
                var image = new BitmapImage();
                image.BeginInit();
                image.CacheOption = BitmapCacheOption.OnLoad;
                image.StreamSource = stream;
                image.EndInit();
                image.Freeze();
                return image;
            }
        }
    }
}
