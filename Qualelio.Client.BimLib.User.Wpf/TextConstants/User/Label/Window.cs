/*
 * Localization keys for the main window's title, header, search box, dialog buttons, file
 * commands, loading text, element count and options entry.
 */
namespace Qualelio.Client.BimLib.User.Wpf.TextConstants.User.Label
{
    internal static class Window
    {
        public const string Title = "app.label.window.title";
        public const string Header = "app.label.window.header";
        public const string Search = "app.label.window.search";
        public const string Apply = "app.label.window.apply";
        public const string Cancel = "app.label.window.cancel";
        public const string Ok = "app.label.window.ok";
        public const string Import = "app.label.window.import";
        public const string ImportingFile = "app.label.window.importingFile";
        public const string Files = "app.label.window.files";
        public const string Open = "app.label.window.open";
        public const string Save = "app.label.window.save";
        public const string SaveAs = "app.label.window.saveAs";
        public const string ImageIsLoading = "app.label.window.imageIsLoading";
        /// <summary>
        /// The resource key ends in totalElements while the constant is named ElementCount, so
        /// searching resources by the constant name will not find it.
        /// </summary>
        public const string ElementCount = "app.label.window.totalElements";
        public const string Option = "app.label.window.option";
    }
}
