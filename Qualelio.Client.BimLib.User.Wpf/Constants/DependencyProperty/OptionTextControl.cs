/*
 * Dependency property names for a settings text control that shows a group header, a description,
 * a watermark and the edited text.
 */
namespace Qualelio.Client.BimLib.User.Wpf.Constants.DependencyProperty
{
    internal static class OptionTextControl
    {
        public const string GroupHeaderText = nameof(GroupHeaderText);
        public const string DescriptionText = nameof(DescriptionText);
        public const string Watermark = nameof(Watermark);
        public const string Text = nameof(Text);
    }
}
