/*
 * Property tab that holds an element's files; its label is the localized Files text, or the key
 * itself when no translation is found.
 */
using System.Collections.ObjectModel;
using Qualelio.Client.BimLib.User.Wpf.Utils;

namespace Qualelio.Client.BimLib.User.Wpf.ViewModels
{
    public class FileListViewModel : BaseViewModel, IPropertyTabViewModel
    {
        public ObservableCollection<ElementFileViewModel> FileList { get; } = new ObservableCollection<ElementFileViewModel>();
        public string Label => LocalizationHelper.GetString(TextConstants.User.Label.Window.Files);
    }
}
