/*
 * Attached property names for a password box behavior: the bound password, the Attach property and
 * an update-in-progress flag.
 */
namespace Qualelio.Client.BimLib.User.Wpf.Constants.DependencyProperty.RadPasswordBox
{
    internal static class Behavior
    {
        public const string Password = nameof(Password);
        public const string Attach = nameof(Attach);
        public const string IsUpdating = nameof(IsUpdating);
    }
}
