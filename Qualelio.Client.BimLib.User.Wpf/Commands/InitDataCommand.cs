using Qualelio.Client.BimLib.Common.Wpf.Utils;
using Qualelio.Client.BimLib.User.Services;
using Qualelio.Client.BimLib.User.Wpf.ViewModels;
using Qualelio.Client.BimLib.User.Wpf.Views;

namespace Qualelio.Client.BimLib.User.Wpf.Commands
{
    /// <summary>
    /// Инициализация данных модели библиотеки
    /// </summary>
    public class InitDataCommand : BaseCommand
    {
        #region Constructors

        public InitDataCommand(IWebService webService, ISecurityService securityService)
        {
            _webService = webService;
            _securityService = securityService;
        }

        #endregion

        #region Methods

        public override void Execute(object parameter)
        {
            // Non-LibraryViewModel parameters are ignored silently.
            if (parameter is LibraryViewModel viewModel)
                Execute(viewModel);
        }

        /// <summary>
        /// Order matters: the server address must exist before security config, filters and the
        /// element list are loaded, and filters load before the list.
        /// </summary>
        public async void Execute(LibraryViewModel viewModel)
        {
            // Если адрес сервера неизвестен, открыть окно настроек, пусть пользователь его сначала настроит
            if (!CheckServerAddressOk())
                ComponentHelper.ShowWindow<OptionFormView, OptionFormViewModel>();

            // Each of these calls catches its own errors, so none escapes this async void method.
            await _securityService.InitConfig();
            await viewModel.InitFilterCommand.Execute(viewModel);
            await viewModel.GetElementListCommand.Execute(viewModel);
        }

        private bool CheckServerAddressOk()
        {
            return !string.IsNullOrEmpty(_webService.GetServerAddress());
        }

        #endregion

        #region Fields

        private readonly IWebService _webService;
        private readonly ISecurityService _securityService;

        #endregion
    }
}
