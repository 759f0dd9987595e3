namespace Qualelio.Client.BimLib.User.Wpf.Views
{
    /// <summary>
    /// The sign-in window; its view model is LoginViewModel.
    /// </summary>
    public partial class LoginFormView
    {
        public LoginFormView()
        {
            InitializeComponent();
        }
    }
}
