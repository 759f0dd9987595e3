/*
 * Bindable model of one library element: its id, title, thumbnail, preview address and file name,
 * main attribute section and busy flag, plus a collection of property tabs. The file list is not
 * stored on its own; it is read from whichever tab is a FileListViewModel. Import and preview
 * commands are assigned from outside, and the Factory delegate creates instances.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Media.Imaging;
using Qualelio.Client.BimLib.User.Wpf.Commands;

namespace Qualelio.Client.BimLib.User.Wpf.ViewModels
{
    public class ElementViewModel : BaseViewModel
    {
        #region Fields

        private Guid _id;
        private string _title;
        private ElementAttributeSectionViewModel _mainAttributeSection;
        private bool _isBusy;
        private BitmapImage _thumbnail;
        private string _previewAddress;
        private string _previewFileName;

        #endregion Fields

        #region Properties

        public string PreviewFileName
        {
            get { return _previewFileName; }
            set { SetValue(ref _previewFileName, value); }
        }

        public string PreviewAddress
        {
            get { return _previewAddress; }
            set { SetValue(ref _previewAddress, value); }
        }

        public BitmapImage Thumbnail
        {
            get { return _thumbnail; }
            set { SetValue(ref _thumbnail, value); }
        }

        public Guid Id
        {
            get { return _id; }
            set { SetValue(ref _id, value); }
        }

        public string Title
        {
            get { return _title; }
            set { SetValue(ref _title, value); }
        }

        public ElementAttributeSectionViewModel MainAttributeSection
        {
            get { return _mainAttributeSection; }
            set { SetValue(ref _mainAttributeSection, value); }
        }

        public bool IsBusy
        {
            get { return _isBusy; }
            set { SetValue(ref _isBusy, value); }
        }

        public ObservableCollection<ElementFileViewModel> FileList
        {
            get
            {
                // Only the first FileListViewModel tab counts. When there is none, each read
                // returns a new empty collection, so items added to it are not kept. Adding a tab
                // later does not raise a change for FileList through SetValue.
                var fileTab = PropertyTabList.FirstOrDefault(t => t is FileListViewModel);
                
                return fileTab == null ? 
                    new ObservableCollection<ElementFileViewModel>() : 
                    ((FileListViewModel) fileTab).FileList;
            }
        }

        /// <summary>
        /// Created once and get-only; it may hold attribute sections and the file list side by
        /// side, and the property tab template selector picks a template for each.
        /// </summary>
        public ObservableCollection<IPropertyTabViewModel> PropertyTabList { get; } = new ObservableCollection<IPropertyTabViewModel>();
        
        #endregion Properties

        #region Commands

        public ImportElementCommand ImportElementCommand { get; set; }
        
        public GetPreviewCommand GetPreviewCommand { get; set; }

        #endregion

        public delegate ElementViewModel Factory();
    }
}
