/*
 * Downloads an element's file to local storage and opens it with the shell. After an authorization
 * check, the element service turns the file id and name into an address. The local storage service
 * downloads the file from that address and returns the local path, which ShellOpenHelper then
 * opens. Errors are shown in a message box, and IsBusy is reset in finally.
 */
using System;
using System.Windows;
using Qualelio.Client.BimLib.User.Services;
using Qualelio.Client.BimLib.User.Wpf.Services;
using Qualelio.Client.BimLib.Common.Wpf.Utils;
using Qualelio.Client.BimLib.User.Wpf.ViewModels;

namespace Qualelio.Client.BimLib.User.Wpf.Commands
{
    public class OpenFileCommand : BaseCommand
    {
        private readonly IElementService _elementService;
        private readonly ILocalStorageService _localStorageService;
        private readonly IAuthCheckService _authCheckService;

        public OpenFileCommand(
            IElementService elementService,
            ILocalStorageService localStorageService, 
            IAuthCheckService authCheckService)
        {
            _elementService = elementService;
            _authCheckService = authCheckService;
            _localStorageService = localStorageService;
        }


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
                // A failed auth check returns before IsBusy is set; finally still runs and sets
                // IsBusy to false.
                if (!_authCheckService.CheckAuth())
                {
                    return;
                }

                viewModel.IsBusy = true;
                string address = _elementService.GetFileAddressByFileId(viewModel.Id, viewModel.Name);

                // Only the file name and element id are passed, not a target path; the path
                // returned by the download is the one handed to the shell.
                string fileNameWithPath = await _localStorageService.DownloadFile(address, viewModel.Name, viewModel.ElementId);

                ShellOpenHelper.OpenWith(fileNameWithPath);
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
