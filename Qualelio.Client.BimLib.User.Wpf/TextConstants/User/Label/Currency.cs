/*
 * Localization key for the ruble currency label.
 */
namespace Qualelio.Client.BimLib.User.Wpf.TextConstants.User.Label
{
    internal static class Currency
    {
        public const string Rub = "app.label.currency.rub";
    }
}
