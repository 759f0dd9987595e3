/*
 * Composite format strings for a filter button caption: a label followed by either one selected
 * value or a from-to pair.
 */
namespace Qualelio.Client.BimLib.User.Wpf.Constants.Controls.FilterButton
{
    internal static class Template
    {
        public const string SelectedContent = "{0}: {1}";
        public const string SelectedRangeContent = "{0}: {1} - {2}";
    }
}
