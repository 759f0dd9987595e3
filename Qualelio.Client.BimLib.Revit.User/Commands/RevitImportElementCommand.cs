/*
 * Implements the import action for an element picked in the library window. Import first checks
 * that at least one of the element's files has an .rfa or .rvt extension. It then downloads the
 * first Main-type file and every .txt file of the element into that file's folder. Finally it
 * passes the family path and view model to the shared handler in PluginData and raises its
 * external event, which performs the actual load later. If checking or downloading fails, the
 * element's busy flag is cleared and the error is shown, with a localized message for the
 * not-a-family case.
 */
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Qualelio.Client.BimLib.User.Entities;
using Qualelio.Client.BimLib.User.Services;
using Qualelio.Client.BimLib.User.Wpf;
using Qualelio.Client.BimLib.User.Wpf.Commands;
using Qualelio.Client.BimLib.User.Wpf.Services;
using Qualelio.Client.BimLib.User.Wpf.Utils;
using Qualelio.Client.BimLib.User.Wpf.ViewModels;
using Qualelio.Client.Revit.Common.Constants.File;
using Qualelio.Client.Revit.Common.Services;
using Qualelio.Client.Revit.Common.Utils;
using System;
using System.IO;
using System.Security;
using System.Threading.Tasks;
using System.Windows;

namespace Qualelio.Client.BimLib.Revit.User.Commands
{
    public class RevitImportElementCommand : ImportElementCommand
    {
        private readonly IElementService _elementService;
        private readonly ILocalStorageService _localStorageService;

        public RevitImportElementCommand(IAuthCheckService authCheckService, 
            ILocalStorageService localStorageService, 
            IElementService elementService)
            : base(authCheckService)
        {
            _elementService = elementService;
            _localStorageService = localStorageService;
        }

        protected override async Task Import(ElementViewModel viewModel)
        {
            try
            {
                // On success the busy flag is not cleared here;
                // ImportFamilyExternalEventCommand.Execute clears it after the load finishes.
                string familyLocation = await TryDownloadFamily(viewModel);

                ExecuteCommandForImportFamily(viewModel, familyLocation);
            }
            catch (Exception exception)
            {
                viewModel.IsBusy = false;
                ProcessError(exception);
            }
        }

        private void ExecuteCommandForImportFamily(ElementViewModel element, string familyPath)
        {
            PluginData.ImportFamilyHandler.FamilyFilePath = familyPath;
            PluginData.ImportFamilyHandler.Element = element;
            // Raise only queues the request and the handler runs later on Revit's side, so both
            // properties above must be set before this call.
            PluginData.ImportFamilyExternalEvent.Raise();
        }

        private async Task<string> TryDownloadFamily(ElementViewModel element)
        {
            if (!IsFamilyElement(element))
            {
                throw new ElementNotFamilyException();
            }

            // Takes the first Main-type file as the family; null is returned when there is
            // none.
            string familyFilePath = await DownloadFamilyFile(element);

            // The folder is taken from the path the storage service returned for the family file,
            // not from the file's name.
            await DownloadFileList(element, Path.GetDirectoryName(familyFilePath));

            return familyFilePath;
        }

        private void ProcessError(Exception exception)
        {
            // Only ElementNotFamilyException gets the localized message; every other exception is
            // shown with its full text.
            if (exception is ElementNotFamilyException)
            {
                MessageBox.Show(LocalizationHelper.GetString(MsgConstants.Error.ElementNotFamily));
                return;
            }
            MessageBox.Show(exception.ToString());
        }

        private async Task<string> DownloadFamilyFile(ElementViewModel element)
        {
            foreach (var file in element.FileList)
            {
                if (file.Type == ElementFileType.Main)
                {
                    // Only the first Main file is downloaded; any later ones are ignored.
                    return await DownloadFile(element, file, file.Name);
                }
            }

            return null;
        }

        private async Task DownloadFileList(ElementViewModel element, string familyLocation)
        { 
            foreach (var file in element.FileList)
            {
                // Every .txt file is downloaded, whatever its Type.
                if (IoHelper.IsExtEqual(file.Name, Ext.Txt))
                {
                    await DownloadFile(element, file, CombineWithinFolder(familyLocation, file.Name));
                }
            }
        }

        /// <summary>
        /// Rejects names that resolve outside the folder. For example, folder C:\Lib with name
        /// ..\x.txt resolves to C:\x.txt, which does not start with C:\Lib\, so it throws.
        /// </summary>
        private static string CombineWithinFolder(string folder, string fileName)
        {
            string combinedPath = Path.Combine(folder, fileName);
            // The trailing separator is appended so that C:\Lib does not also accept
            // C:\Library\x.txt as being inside it.
            string folderPath = Path.GetFullPath(folder).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            if (!Path.GetFullPath(combinedPath).StartsWith(folderPath, StringComparison.OrdinalIgnoreCase))
            {
                throw new InvalidOperationException(string.Format("File name '{0}' points outside of folder '{1}'.", fileName, folder));
            }

            return combinedPath;
        }

        /// <summary>
        /// Marks the file busy only while downloading and clears the flag even if the download
        /// throws; the path returned by the storage service is passed back.
        /// </summary>
        private async Task<string> DownloadFile(ElementViewModel element, ElementFileViewModel file, string filePath)
        {
            try
            {
                file.IsBusy = true;

                string fileAddress = _elementService.GetFileAddressByFileId(file.Id, file.Name);
                return await _localStorageService.DownloadFile(fileAddress, filePath, file.ElementId);
            }
            finally
            {
                file.IsBusy = false;
            }
        }


        /// <summary>
        /// Checks extensions only; a file's Type is not consulted, so this can pass even when no
        /// file is marked Main.
        /// </summary>
        private bool IsFamilyElement(ElementViewModel element)
        {
            foreach (var file in element.FileList)
            {
                if (IsFamilyFile(file))
                {
                    return true;
                }
            }

            return false;
        }

        private bool IsFamilyFile(ElementFileViewModel file)
        {
            if (IoHelper.IsExtEqual(file.Name, Ext.Rfa))
            {
                return true;
            }

            if (IoHelper.IsExtEqual(file.Name, Ext.Rvt))
            {
                return true;
            }

            return false;
        }
    }
}
