/*
 * Dependency property names for a filter list control, covering the item display path, the search
 * field style and whether search is enabled.
 */
namespace Qualelio.Client.BimLib.User.Wpf.Constants.DependencyProperty
{
    internal static class FilterList
    {
        public const string DisplayMemberPath = nameof(DisplayMemberPath);
        public const string SearchStringStyle = nameof(SearchStringStyle);
        public const string IsSearchEnabled = nameof(IsSearchEnabled);
    }
}
