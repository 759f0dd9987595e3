/*
 * Model for the main library window: the element list, the filter list, search text, element
 * count, busy flag, and the user's name and authorization state. It subscribes to the user data
 * service's IsAuthorizedChanged event in its constructor and copies the event's flag and user name
 * into bindable properties, so the view follows login changes. Commands for loading data, filters
 * and elements and for showing the option and login forms are assigned from outside.
 */
using System.Collections.ObjectModel;
using Qualelio.Client.BimLib.User.Entities;
using Qualelio.Client.BimLib.User.Services;
using Qualelio.Client.BimLib.User.Wpf.Commands;

namespace Qualelio.Client.BimLib.User.Wpf.ViewModels
{
    public class LibraryViewModel : BaseViewModel
    {
        private readonly IUserDataService _userDataService;
        
        #region Fields

        private bool _isBusy;
        private string _searchText;
        private bool _isAuthorized;
        private string _userName;
        private int _elementCount;

        #endregion Fields

        #region Properties

        /// <summary>
        /// Both lists are get-only and created once; they are filled in place.
        /// </summary>
        public ObservableCollection<ElementViewModel> ElementList { get; } = new ObservableCollection<ElementViewModel>();

        public ObservableCollection<IFilterViewModel> FilterList { get; } = new ObservableCollection<IFilterViewModel>();

        public LibraryViewModel(IUserDataService userDataService)
        {
            _userDataService = userDataService;
            // No handler is detached here, so the service keeps a reference to this view model for
            // as long as the subscription stays.
            _userDataService.IsAuthorizedChanged += OnAuthorizedChanged;
        }

        private void OnAuthorizedChanged(object sender, IsAuthorizedChangedEventArgs e)
        {
            // Until the first event arrives, IsAuthorized stays false and UserName stays null.
            IsAuthorized = e.IsAuthorized;
            UserName = e.UserName;
        }

        public string UserName
        {
            get { return _userName; }
            set { SetValue(ref _userName, value); }
        }

        public bool IsAuthorized
        {
            get { return _isAuthorized; }
            set { SetValue(ref _isAuthorized, value); }
        }

        public bool IsBusy
        {
            get { return _isBusy; }
            set { SetValue(ref _isBusy, value); }
        }

        public string SearchText
        {
            get { return _searchText; }
            set { SetValue(ref _searchText, value); }
        }

        /// <summary>
        /// ElementCount is a separate value that is set from outside; it is not derived from
        /// ElementList.
        /// </summary>
        public int ElementCount
        {
            get { return _elementCount; }
            set
            {
                SetValue(ref _elementCount, value);
            }
        }
        
        #endregion Properties

        #region Commands

        public InitDataCommand InitDataCommand { get; set; }
        
        public GetElementListCommand GetElementListCommand { get; set; }
        
        public InitFilterCommand InitFilterCommand { get; set; }
        
        public ProcessFilterCommand ProcessFilterCommand { get; set; }
        
        public ShowOptionFormCommand ShowOptionFormCommand { get; set; }

        public ShowLoginFormCommand ShowLoginFormCommand { get; set; }
        
        #endregion
    }
}
