/*
 * Runs an element import behind an access check and flags the view model as busy while it runs;
 * the import step itself is a virtual hook whose base version only waits.
 */
using System.Threading.Tasks;
using Qualelio.Client.BimLib.User.Wpf.Services;
using Qualelio.Client.BimLib.User.Wpf.ViewModels;

namespace Qualelio.Client.BimLib.User.Wpf.Commands
{
    public class ImportElementCommand : BaseCommand
    {
        #region Constructors

        public ImportElementCommand(IAuthCheckService authCheckService)
        {
            _authCheckService = authCheckService;
        }

        #endregion

        #region Methods

        public override void Execute(object parameter)
        {
            var viewModel = (ElementViewModel) parameter;
            ImportElement(viewModel);
        }

        private async void ImportElement(ElementViewModel viewModel)
        {
            try
            {
                // Если проверка доступа пройдена, то импортируем элемент
                if (!_authCheckService.CheckAuth())
                    return;

                // The busy flag is set only after the access check passes; the finally block
                // clears it on every exit, including the early return and an exception from
                // Import.
                viewModel.IsBusy = true;
                await Import(viewModel);
            }
            finally
            {
                viewModel.IsBusy = false;
            }
        }

        /// <summary>
        /// Override to supply the real import work; ImportElement awaits it between setting and
        /// clearing the busy flag.
        /// </summary>
        protected virtual async Task Import(ElementViewModel viewModel)
        {
            // Задерживаем работу программы на 3 сек.
            await Task.Delay(3000);
        }

        #endregion

        #region Fields

        private readonly IAuthCheckService _authCheckService;

        #endregion
    }
}
