/*
 * Localization keys for the login window's title, field labels, buttons, busy indicator and error
 * text. All of them share the app.label prefix, but the title sits under window rather than login.
 */
namespace Qualelio.Client.BimLib.User.Wpf.TextConstants.User.Label
{
    internal static class LoginForm
    {
        public const string Title = "app.label.window.login.title";
        public const string Ok = "app.label.login.ok";
        public const string Login = "app.label.login.login";
        public const string Password = "app.label.login.password";
        public const string UseWindowsLogin = "app.label.login.useWindowsLogin";
        public const string DoLogin = "app.label.login.doLogIn";
        public const string BusyContent = "app.label.login.busyContent";
        public const string Error = "app.label.login.error";
    }
}
