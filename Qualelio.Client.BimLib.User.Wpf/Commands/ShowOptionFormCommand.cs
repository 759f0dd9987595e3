/*
 * Opens the options window, pairing OptionFormView with OptionFormViewModel through
 * ComponentHelper, ignoring the parameter and keeping the inherited CanExecute.
 */
using Qualelio.Client.BimLib.Common.Wpf.Utils;
using Qualelio.Client.BimLib.User.Wpf.ViewModels;
using Qualelio.Client.BimLib.User.Wpf.Views;

namespace Qualelio.Client.BimLib.User.Wpf.Commands
{
    public class ShowOptionFormCommand : BaseCommand
    {
        public override void Execute(object parameter)
        {
            ComponentHelper.ShowWindow<OptionFormView, OptionFormViewModel>();
        }
    }
}
