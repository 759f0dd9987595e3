/*
 * Logs in from a login window. The command parameter is an object array holding the Window and the
 * LoginViewModel. The credentials go to the security service, and a non-null token clears the
 * error and closes the window. A null token or any exception sets a localized error text instead.
 * IsBusy is raised for the duration of the request and reset in finally on either path.
 */
using System;
using System.Linq;
using System.Windows;
using Qualelio.Client.BimLib.User.Services;
using Qualelio.Client.BimLib.User.Wpf.Utils;
using Qualelio.Client.BimLib.User.Wpf.ViewModels;

namespace Qualelio.Client.BimLib.User.Wpf.Commands
{
    public class LoginCommand : BaseCommand
    {
        private readonly ISecurityService _securityService;
        
        public LoginCommand(ISecurityService securityService)
        {
            _securityService = securityService;
        }

        public override void Execute(object parameter)
        {
            object[] param = (object[])parameter;

            Window view = (Window)param.First(p => p is Window);

            LoginViewModel viewModel = (LoginViewModel)param.First(p => p is LoginViewModel);

            CheckAuthorization(viewModel, view);
        }

        /// <summary>
        /// Enabled only for an object array that contains a Window and a LoginViewModel whose Login
        /// and Password are both non-empty; Execute depends on this, since its casts and First
        /// calls throw for any other shape.
        /// </summary>
        public override bool CanExecute(object parameter)
        {
            if (parameter is object[] outParams)
            {
                if (outParams.Any(p => p is Window))
                {
                    if (!(outParams.FirstOrDefault(p => p is LoginViewModel) is LoginViewModel viewModel))
                    {
                        return false;
                    }

                    return !string.IsNullOrEmpty(viewModel.Login) && !string.IsNullOrEmpty(viewModel.Password);
                }
            }

            return false;
        }


        /// <summary>
        /// Execute returns at the first await and never observes this method, so every exception is
        /// handled inside it.
        /// </summary>
        private async void CheckAuthorization(LoginViewModel viewModel, Window view)
        {
            try
            {
                viewModel.IsBusy = true;
                var token = await _securityService.Login(viewModel.Login, viewModel.Password);

                if (token == null)
                {   
                    SetFailureState(viewModel);
                    return;
                }

                SetSuccessState(viewModel, view);
            }
            catch (Exception)
            {
                SetFailureState(viewModel);
            }
            finally
            {
                viewModel.IsBusy = false;
            }

        }

        private static void SetSuccessState(LoginViewModel viewModel, Window view)
        {
            // Clears an error text left by an earlier failed attempt before the window closes.
            viewModel.Error = string.Empty;
            view.Close();
        }

        private static void SetFailureState(LoginViewModel viewModel)
        {
            // The same localized text is shown for a rejected login and for an exception; the
            // exception detail is not displayed.
            viewModel.Error = LocalizationHelper.GetString(TextConstants.User.Label.LoginForm.Error);
        }
        
    }
}
