/*
 * Fetches an element's preview image into local storage on demand. CanExecute enables the command
 * only while PreviewAddress is empty or names a file that does not exist. Execute resolves the
 * preview's server address, downloads the file and writes the local path back to PreviewAddress,
 * which makes CanExecute false on later calls.
 */
using System;
using System.IO;
using System.Windows;
using Qualelio.Client.BimLib.User.Services;
using Qualelio.Client.BimLib.User.Wpf.ViewModels;

namespace Qualelio.Client.BimLib.User.Wpf.Commands
{
    public class GetPreviewCommand : BaseCommand
    {
        #region Constructors

        public GetPreviewCommand(IElementService elementService, ILocalStorageService localStorageService)
        {
            _elementService = elementService;
            _localStorageService = localStorageService;
        }

        #endregion

        #region Methods

        public override bool CanExecute(object parameter)
        {
            var viewModel = parameter as ElementViewModel;
            if (viewModel == null)
                return false;

            // Если элемент уже скачан, то не скачиваем
            return
                string.IsNullOrEmpty(viewModel.PreviewAddress)
                || !File.Exists(viewModel.PreviewAddress);
        }

        public override void Execute(object parameter)
        {
            // Direct cast: a parameter of another type throws InvalidCastException here instead of
            // being rejected as it is in CanExecute.
            var viewModel = (ElementViewModel) parameter;
            GetPreview(viewModel);
        }

        /// <summary>
        /// async void: a failed download is caught here and shown, so it does not reach the
        /// dispatcher.
        /// </summary>
        private async void GetPreview(ElementViewModel viewModel)
        {
            // With no preview file name there is nothing to download, so the call ends quietly and
            // PreviewAddress keeps its value.
            if (string.IsNullOrEmpty(viewModel.PreviewFileName))
                return;

            try
            {
                // The address lookup and the download are both inside the try, so a failure in
                // either ends in the message box and leaves PreviewAddress unchanged.
                var previewFileAddress = _elementService.GetFileAddressByElementId(viewModel.Id, viewModel.PreviewFileName);
                var previewAddress = await _localStorageService.DownloadFile(previewFileAddress, Constants.ViewModel.Element.FileName.Preview, viewModel.Id);
                viewModel.PreviewAddress = previewAddress;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        #endregion

        #region Fields

        private readonly IElementService _elementService;
        private readonly ILocalStorageService _localStorageService;

        #endregion
    }
}
