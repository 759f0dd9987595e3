/*
 * Saves an element's file to a location the user picks. After an authorization check it shows a
 * Save As dialog seeded with the file name and builds the download address from the file id and
 * name. The local storage service then downloads the file to the chosen path. Errors appear in a
 * message box, and IsBusy is reset in finally on every exit.
 */
using System;
using System.Windows;
using Qualelio.Client.BimLib.User.Services;
using Qualelio.Client.BimLib.User.Wpf.Services;
using Qualelio.Client.BimLib.User.Wpf.Utils;
using Qualelio.Client.BimLib.Common.Wpf.Utils;
using Qualelio.Client.BimLib.User.Wpf.ViewModels;

namespace Qualelio.Client.BimLib.User.Wpf.Commands
{
    public class SaveFileCommand : BaseCommand
    {
        private readonly IElementService _elementService;
        private readonly ILocalStorageService _localStorageService;
        private readonly IAuthCheckService _authCheckService;

        public SaveFileCommand(IElementService elementService, ILocalStorageService localStorageService, IAuthCheckService authCheckService)
        {
            _elementService = elementService;
            _localStorageService = localStorageService;
            _authCheckService = authCheckService;
        }

        /// <summary>
        /// IsBusy is set before the dialog opens, so the command also stays disabled while the
        /// dialog is showing.
        /// </summary>
        public override bool CanExecute(object parameter)
        {
            if (!(parameter is ElementFileViewModel elementFileVm))
            {
                return false;
            }

            return !elementFileVm.IsBusy;
        }

        public override void Execute(object parameter)
        {
            ElementFileViewModel viewModel = (ElementFileViewModel)parameter;
            ExecuteInternal(viewModel);
        }

        private async void ExecuteInternal(ElementFileViewModel viewModel)
        {
            try
            {                
                if (!_authCheckService.CheckAuth())
                {
                    return;
                }

                viewModel.IsBusy = true;
                string fileNameWithPath = SystemDialogHelper.ShowSaveFileDialog(LocalizationHelper.GetString(TextConstants.User.Label.Window.SaveAs),viewModel.Name, null);

                // A null or empty path is treated as cancellation: the method returns without
                // downloading, and finally clears IsBusy.
                if (string.IsNullOrEmpty(fileNameWithPath))
                {
                    return;
                }

                string address = _elementService.GetFileAddressByFileId(viewModel.Id, viewModel.Name);

                // Here the full target path is passed as the second argument, and the path the
                // download returns is not used.
                await _localStorageService.DownloadFile(address, fileNameWithPath, viewModel.ElementId);
            }            
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            finally
            {
                viewModel.IsBusy = false;
            }
        }

    }
}
