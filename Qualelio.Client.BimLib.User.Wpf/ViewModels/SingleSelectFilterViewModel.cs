/*
 * Filter from which one item is picked in a flat list: ItemList holds the options and SelectedItem
 * holds the chosen one, with an id, label and numeric type like the other filters.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Qualelio.Client.BimLib.User.Wpf.ViewModels
{
    public class SingleSelectFilterViewModel : BaseViewModel, IFilterViewModel
    {
        #region Fields

        private Guid _id;
        private string _label;
        private int _type;
        private FilterItemViewModel _selectedItem;

        #endregion Fields

        #region Properties

        public int Type
        {
            get { return _type; }
            set { SetValue(ref _type, value); }
        }

        public string Label
        {
            get { return _label; }
            set { SetValue(ref _label, value); }
        }

        public Guid Id
        {
            get { return _id; }
            set { SetValue(ref _id, value); }
        }


        /// <summary>
        /// Exposed as IList but backed by an ObservableCollection, so bound lists see additions; it
        /// is get-only, so fill it in place.
        /// </summary>
        public IList<FilterItemViewModel> ItemList { get; } = new ObservableCollection<FilterItemViewModel>();

        public FilterItemViewModel SelectedItem
        {
            get { return _selectedItem; }
            // Not checked against ItemList; any item, or null, is accepted.
            set { SetValue(ref _selectedItem, value); }
        }

        #endregion Properties
    }
}
