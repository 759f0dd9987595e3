/*
 * Stores the web address typed into the options form as the server address through the user option
 * service. OptionOkCommand also invokes this command directly, through the view model, before
 * closing the options window.
 */
using Qualelio.Client.BimLib.Common.Utils;
using Qualelio.Client.BimLib.User.Services;
using Qualelio.Client.BimLib.User.Wpf.ViewModels;

namespace Qualelio.Client.BimLib.User.Wpf.Commands
{
    public class OptionApplyCommand :BaseCommand
    {
        private readonly IUserOptionService _userOptionService;

        public OptionApplyCommand(IUserOptionService userOptionService)
        {
            _userOptionService = userOptionService;
        }

        public override void Execute(object parameter)
        {
            // A parameter of any other type, null included, is ignored without an error.
            if (parameter is OptionFormViewModel viewModel)
            {
                Execute(viewModel);
            }
        }

        private void Execute(OptionFormViewModel viewModel)
        {
            CheckHelper.CheckNull(viewModel, nameof(viewModel));

            _userOptionService.SetServerAddress(viewModel.WebAddress);
        }

    }
}
