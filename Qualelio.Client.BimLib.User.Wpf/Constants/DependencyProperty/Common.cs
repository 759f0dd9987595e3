/*
 * Property name strings shared by several controls when they register dependency properties. Each
 * string comes from nameof, so it always equals its constant's own identifier.
 */
namespace Qualelio.Client.BimLib.User.Wpf.Constants.DependencyProperty
{
    internal static class Common
    {
        public const string SelectedItems = nameof(SelectedItems);
        public const string Command = nameof(Command);
        public const string CommandParameter = nameof(CommandParameter);
        public const string CommandTarget = nameof(CommandTarget);
    }
}
