/*
 * Localization key for the classifier filter's title text.
 */
namespace Qualelio.Client.BimLib.User.Wpf.TextConstants.User.Label.Filter
{
    internal static class Classifier
    {
        public const string Title = "app.label.filter.classifier.title";
    }
}
