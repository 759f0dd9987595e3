/*
 * Carries the options form state: an editable web address, a busy flag, a plain backup copy of the
 * address, and the OK, Apply and init-data commands.
 */
using Qualelio.Client.BimLib.Common;
using Qualelio.Client.BimLib.User.Wpf.Commands;

namespace Qualelio.Client.BimLib.User.Wpf.ViewModels
{
    public class OptionFormViewModel : BaseViewModel
    {
        private bool _isBusy;
        private string _webAddress;

        public string WebAddress
        {
            get => _webAddress;
            set => SetValue(ref _webAddress, value, nameof(WebAddress));
        }

        public bool IsBusy
        {
            get => _isBusy;
            set => SetValue(ref _isBusy, value, nameof(IsBusy));
        }

        public string WebAddressBackup { get; set; }
        public OptionOkCommand OptionOkCommand { get; set; }
        public OptionApplyCommand OptionApplyCommand { get; set; }
        public OptionInitDataCommand OptionInitDataCommand { get; set; }

        /// <summary>
        /// The commands are not created here, so they stay null until a caller assigns them.
        /// </summary>
        public OptionFormViewModel()
        {
            
        }
    }
}
