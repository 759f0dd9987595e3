/*
 * Localization key for the price filter's title text.
 */
namespace Qualelio.Client.BimLib.User.Wpf.TextConstants.User.Label.Filter
{
    internal static class FilterPrice
    {
        public const string Title = "app.label.filter.price.title";
    }
}
