/*
 * Handles the OK button of the options window. It takes the Window and the OptionFormViewModel
 * from an object array parameter and runs the view model's OptionApplyCommand. It then compares
 * the newly stored server address with the one captured when the form was initialized. If the
 * address changed, it shows a restart message, and finally it closes the window.
 */
using System.Linq;
using System.Windows;
using Qualelio.Client.BimLib.Common.Utils;
using Qualelio.Client.BimLib.User.Services;
using Qualelio.Client.BimLib.User.Wpf.Utils;
using Qualelio.Client.BimLib.User.Wpf.ViewModels;

namespace Qualelio.Client.BimLib.User.Wpf.Commands
{
    public class OptionOkCommand : BaseCommand
    {
        private readonly IUserOptionService _userOptionService;

        public OptionOkCommand(IUserOptionService userOptionService)
        {
            _userOptionService = userOptionService;
        }

        public override void Execute(object parameter)
        {
            object[] param = (object[])parameter;

            Window view = (Window)param.First(p => p is Window);

            OptionFormViewModel viewModel = (OptionFormViewModel)param.First(p => p is OptionFormViewModel);

            ExecuteInternal(viewModel, view);
        }

        private void ExecuteInternal(OptionFormViewModel viewModel, Window view)
        {
            // Without an apply command nothing is saved and the window stays open.
            if (viewModel.OptionApplyCommand != null)
            {
                viewModel.OptionApplyCommand.Execute(viewModel);

                UpdateLibraryData(viewModel, view);

                view.Close();
            }
        }

        private void UpdateLibraryData(OptionFormViewModel viewModel, Window view)
        {
            CheckHelper.CheckNull(viewModel, nameof(viewModel));

            // Read back from the option service after the apply command ran, so the comparison
            // uses the stored value rather than the form field.
            string serverAddress =  _userOptionService.GetServerAddress();

            if (string.IsNullOrEmpty(viewModel.WebAddressBackup))
            {
                return;
            }

            if (string.Equals(serverAddress, viewModel.WebAddressBackup))
            {
                return;
            }

            //Необходимо перезагрузить библиотеку
            ShowRestartMessage(view);
        }

        private static void ShowRestartMessage(Window view)
        {
            string messageText = LocalizationHelper.GetString(TextConstants.User.Msg.RestartOptionApply);
            // The options window is passed as owner so the message appears over it; Close runs
            // only after the box is dismissed.
            MessageBox.Show(view, messageText,string.Empty, MessageBoxButton.OK, MessageBoxImage.Information);
        }
    }
}
