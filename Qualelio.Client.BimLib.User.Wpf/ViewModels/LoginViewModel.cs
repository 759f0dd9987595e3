/*
 * Model behind the login form: the login and password text, an error message, a busy flag, and
 * login and option-form commands assigned from outside. The auth check service opens this form
 * when the user is not authorized.
 */
using Qualelio.Client.BimLib.User.Wpf.Commands;

namespace Qualelio.Client.BimLib.User.Wpf.ViewModels
{
    public class LoginViewModel : BaseViewModel
    {
        #region Fields

        private string _login;
        private string _password;
        private bool _isBusy;
        private string _error;

        #endregion Fields

        #region Properties

        public string Error
        {
            get { return _error; }
            set { SetValue(ref _error, value); }
        }

        public string Login
        {
            get { return _login; }
            set { SetValue(ref _login, value); }
        }

        /// <summary>
        /// The password is held as a plain string like the other fields.
        /// </summary>
        public string Password
        {
            get { return _password; }
            set { SetValue(ref _password, value); }
        }

        public bool IsBusy
        {
            get { return _isBusy; }
            set { SetValue(ref _isBusy, value); }
        }
        
        #endregion Properties

        #region Commands

        public LoginCommand LoginCommand { get; set; }
        
        public ShowOptionFormCommand ShowOptionFormCommand { get; set; }
        #endregion
    }
}
