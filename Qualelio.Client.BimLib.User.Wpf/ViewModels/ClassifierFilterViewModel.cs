/*
 * Holds the state of a classifier filter: a display label, a search text, a search command and a
 * tree of filter items under a root node. ClearFilter rebuilds sorted collection views for the
 * tree, and Type reports the fixed classifier filter kind from the shared constants.
 */
using System;
using Qualelio.Client.BimLib.User.Wpf.Commands;
using Qualelio.Client.BimLib.User.Wpf.Utils;

namespace Qualelio.Client.BimLib.User.Wpf.ViewModels
{
    public class ClassifierFilterViewModel : BaseViewModel, IFilterViewModel
    {
        private string _label;
        private string _searchString = string.Empty;
        private TreeNodeViewModel<FilterItemViewModel> _tree;

        public ClassifierFilterViewModel()
        {
            Tree = new TreeNodeViewModel<FilterItemViewModel>();
        }

        public SearchClassifierCommand SearchClassifierCommand { get; set; }

        public string SearchString
        {
            get => _searchString;
            set => SetValue(ref _searchString, value, nameof(SearchString));
        }

        public int Type => Constants.ViewModel.Filter.Type.Classifier;

        public string Label
        {
            get => _label;
            set => SetValue(ref _label, value, nameof(Label));
        }

        public TreeNodeViewModel<FilterItemViewModel> Tree
        {
            get => _tree;
            set => SetValue(ref _tree, value, nameof(Tree));
        }

        /// <summary>
        /// Re-sorts only the root's children and each first-level node's children. Deeper nodes
        /// keep their current views, and SearchString is not reset here.
        /// </summary>
        public void ClearFilter()
        {
            TreeNodeViewModelHelper.SetCollectionView(Tree, TreeNodeViewModelHelper.GetSortedList(Tree.ChildList));

            foreach (var item in Tree.ChildList)
            {
                TreeNodeViewModelHelper.SetCollectionView(item, TreeNodeViewModelHelper.GetSortedList(item.ChildList));
            }
        }

        public delegate ClassifierFilterViewModel Factory();
    }
}
