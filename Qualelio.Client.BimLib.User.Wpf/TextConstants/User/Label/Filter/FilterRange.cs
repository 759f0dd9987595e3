/*
 * Localization keys for the from and to labels of a range filter.
 */
namespace Qualelio.Client.BimLib.User.Wpf.TextConstants.User.Label.Filter
{
    internal static class FilterRange
    {
        public const string From = "app.label.filter.filterRange.from";
        public const string To = "app.label.filter.filterRange.to";
    }
}
