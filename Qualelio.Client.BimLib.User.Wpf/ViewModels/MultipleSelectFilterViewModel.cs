/*
 * Filter with a check-box tree of items. ItemListHolder is a root node whose children carry
 * FilterItemViewModel payloads. SelectedItemList works out the checked items from that tree on
 * each read. SetSorting rebuilds the children's view so that checked items come first. Search text
 * and an instant-search flag go with a search command assigned from outside.
 */
using System;
using Qualelio.Client.BimLib.User.Wpf.Commands;
using System.Collections.Generic;
using Qualelio.Client.BimLib.User.Wpf.Utils;

namespace Qualelio.Client.BimLib.User.Wpf.ViewModels
{
    public class MultipleSelectFilterViewModel : BaseViewModel, IFilterViewModel
    {
        #region Fields

        private Guid _id;
        private string _label;
        private int _type;
        /// <summary>
        /// Starts empty rather than null.
        /// </summary>
        private string _searchString = string.Empty;
        private bool _isInstantSearch;
        private TreeNodeViewModel<FilterItemViewModel> _itemListHolder;

        #endregion Fields

        #region Properties

        public MultipleSelectFilterViewModel()
        {
            // Starts with an empty root so ItemListHolder is not null; if null is assigned later,
            // SelectedItemList and SetSorting throw.
            ItemListHolder = new TreeNodeViewModel<FilterItemViewModel>();
        }

        public string SearchString
        {
            get { return _searchString; }
            set { SetValue(ref _searchString, value); }
        }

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

        public bool IsInstantSearch
        {
            get { return _isInstantSearch; }
            set { SetValue(ref _isInstantSearch, value); }
        }

        public TreeNodeViewModel<FilterItemViewModel> ItemListHolder
        {
            get { return _itemListHolder; }
            set { SetValue(ref _itemListHolder, value); }
        }

        /// <summary>
        /// Worked out on every read and never raised as changed; a checked top-level item counts as
        /// itself, otherwise its checked children count.
        /// </summary>
        public IList<FilterItemViewModel> SelectedItemList => 
            TreeNodeViewModelHelper.GetSelectedItemList(ItemListHolder.ChildList);

        #endregion Properties

        #region Commands

        public SearchMultipleSelectFilterCommand SearchMultipleSelectFilterCommand { get; set; }

        public void SetSorting()
        {
            // The sort is a snapshot taken now; later check changes do not reorder the view until
            // SetSorting runs again.
            TreeNodeViewModelHelper.SetCollectionView(ItemListHolder,
                TreeNodeViewModelHelper.GetSortedList(ItemListHolder.ChildList));
        }

        #endregion

        public delegate MultipleSelectFilterViewModel Factory();
    }
}
