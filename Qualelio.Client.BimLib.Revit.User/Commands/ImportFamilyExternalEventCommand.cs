/*
 * Loads a family file into the active document on Revit's API context when the external event
 * created by CommandPluginUser is raised. RevitImportElementCommand sets FamilyFilePath and
 * Element before raising the event, and Execute reads them. It opens a transaction on the active
 * document, hands the file to the family document service with automatic load options, and
 * commits. Failures are shown in a message box, and the element's busy flag is cleared whether or
 * not the load succeeds.
 */
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Qualelio.Client.BimLib.Revit.User.Commands;
using Qualelio.Client.BimLib.User.Wpf.ViewModels;
using Qualelio.Client.Revit.Common.Services;
using Qualelio.Client.Revit.Common.Services.Impl;
using Qualelio.Client.Revit.Common.Utils;
using System;
using System.Windows;

namespace Qualelio.Client.BimLib.Revit.User.Commands
{
    public class ImportFamilyExternalEventCommand : IExternalEventHandler
    {
        private readonly IFamilyDocumentService _familyDocumentService;

        public string FamilyFilePath { get; set; }

        public ElementViewModel Element { get; set; }

        public ImportFamilyExternalEventCommand(IFamilyDocumentService familyDocumentService)
        {
            _familyDocumentService = familyDocumentService;
        }

        public void Execute(UIApplication app)
        {
            try
            {
                ExecuteWithTransaction(app);
            }
            catch (Exception exception)
            {
                ProcessError(exception);
            }
            finally
            {
                Element.IsBusy = false;
            }
        }

        public void ExecuteWithTransaction(UIApplication app)
        {
            // The transaction is named after RevitImportElementCommand's type name; if the import
            // throws before Commit, disposing the uncommitted transaction rolls it back.
            using (Transaction transaction = new Transaction(app.ActiveUIDocument.Document, typeof(RevitImportElementCommand).ToString()))
            {
                transaction.Start();

                ImportFamily(app, FamilyFilePath);

                transaction.Commit();
            }
        }

        private void ProcessError(Exception exception)
        {
            MessageBox.Show(exception.ToString());
        }

        private void ImportFamily(UIApplication app, string familyFilePath)
        {
            var loadOptions = new AutomaticFamilyLoadOptions();
            _familyDocumentService.Import(app.ActiveUIDocument.Document, familyFilePath, loadOptions);
        }


        public string GetName()
        {
            return string.Empty;
        }

    }
}
