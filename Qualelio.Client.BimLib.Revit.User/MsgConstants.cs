/*
 * Localization keys for plugin error messages shown to the user.
 */
namespace Qualelio.Client.BimLib.Revit.User
{
    internal class MsgConstants
    {
        public class Error
        {
            public const string ElementNotFamily = "app.msg.plugin.element.notFamily";
        }
    }
}
