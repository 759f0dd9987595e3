/*
 * Dependency property names for the lower and upper bounds of a range filter.
 */
namespace Qualelio.Client.BimLib.User.Wpf.Constants.DependencyProperty
{
    internal static class RangeFilter
    {
        public const string MinValue = nameof(MinValue);
        public const string MaxValue = nameof(MaxValue);
    }
}
