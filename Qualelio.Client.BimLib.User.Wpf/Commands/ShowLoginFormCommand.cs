/*
 * Opens the login window, pairing LoginFormView with LoginViewModel through ComponentHelper. The
 * command is enabled only while the user data service reports the user as not authorized.
 */
using Qualelio.Client.BimLib.Common.Wpf.Utils;
using Qualelio.Client.BimLib.User.Services;
using Qualelio.Client.BimLib.User.Wpf.Views;

namespace Qualelio.Client.BimLib.User.Wpf.Commands
{
    public class ShowLoginFormCommand : BaseCommand
    {
        private readonly IUserDataService _userDataService;

        public ShowLoginFormCommand(IUserDataService userDataService)
        {
            _userDataService = userDataService;
        }

        public override bool CanExecute(object parameter)
        {
            // The parameter is ignored; the result is read from IsAuthorized each time CanExecute
            // is called.
            return !_userDataService.IsAuthorized;
        }

        public override void Execute(object parameter)
        {
            ShowLoginForm();
        }

        private static void ShowLoginForm()
        {
            ComponentHelper.ShowWindow<LoginFormView, ViewModels.LoginViewModel>();
        }
    }
}
