/*
 * Fills the options form with the server address currently stored by the user option service and
 * keeps a copy of it in WebAddressBackup.
 */
using Qualelio.Client.BimLib.Common.Utils;
using Qualelio.Client.BimLib.User.Services;
using Qualelio.Client.BimLib.User.Wpf.ViewModels;

namespace Qualelio.Client.BimLib.User.Wpf.Commands
{
    public class OptionInitDataCommand : BaseCommand
    {
        private readonly IUserOptionService _userOptionService;

        public OptionInitDataCommand(IUserOptionService userOptionService)
        {
            _userOptionService = userOptionService;
        }

        public override void Execute(object parameter)
        {
            if(parameter is OptionFormViewModel viewModel) {
                Execute(viewModel);
            }
        }

        private void Execute(OptionFormViewModel viewModel)
        {

            CheckHelper.CheckNull(viewModel, nameof(viewModel));

            viewModel.WebAddress = _userOptionService.GetServerAddress();
            // OptionOkCommand compares the stored address against this backup after applying; an
            // empty backup makes it skip that comparison, so no restart message appears.
            viewModel.WebAddressBackup = viewModel.WebAddress;
        }

    }
}
