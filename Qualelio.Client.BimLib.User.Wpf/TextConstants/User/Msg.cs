/*
 * Localization key for the message about applying options on restart.
 */
namespace Qualelio.Client.BimLib.User.Wpf.TextConstants.User
{
    internal static class Msg
    {
        public const string RestartOptionApply = "app.msg.restart.option.apply";
    }
}
