/*
 * Holds the dependency property name for a text block's line limit.
 */
namespace Qualelio.Client.BimLib.User.Wpf.Constants.DependencyProperty
{
    internal static class MultilineTextBlock
    {
        public const string MaxLineCount = nameof(MaxLineCount);
    }
}
