/*
 * A generic node for a tree with three-state check boxes. Setting IsChecked to true or false
 * pushes that value down to every child. Each node then has its parent recompute its state from
 * its children: all checked gives true, all unchecked gives false, and a mix gives null. A
 * per-node flag stops a node's setter from re-entering while that node is pushing its own value
 * down.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows.Data;

namespace Qualelio.Client.BimLib.User.Wpf.ViewModels
{
    public class TreeNodeViewModel<T> : BaseViewModel
    {
        private T _node;
        private bool _isExpanded;
        private bool? _isChecked = false;
        private TreeNodeViewModel<T> _parent;
        private ICollectionView _childListView;

        /// <summary>
        /// Поле для устранения рекурсивного вызова обработчика события IsChecked
        /// </summary>
        private bool _reentrancyCheck;

        public IList<TreeNodeViewModel<T>> ChildList
        {
            get;
        } = new ObservableCollection<TreeNodeViewModel<T>>();

        public TreeNodeViewModel()
        {
            ChildListView = CollectionViewSource.GetDefaultView(ChildList);
        }

        public TreeNodeViewModel<T> Parent
        {
            get => _parent;
            set => SetValue(ref _parent, value, nameof(Parent));
        }

        public bool? IsChecked
        {
            get => _isChecked;
            set
            {
                // Example: checking parent P pushes true to child A. A then sets P.IsChecked from
                // P's children, but P's flag is still set, so that call returns here and P's own
                // value stands.
                if (_isChecked == value || _reentrancyCheck)
                    return;

                _reentrancyCheck = true;
                _isChecked = value;
                UpdateCheckState();
                OnPropertyChanged(nameof(IsChecked));
                _reentrancyCheck = false;
            }
        }

        public bool IsExpanded
        {
            get => _isExpanded;
            set => SetValue(ref _isExpanded, value, nameof(IsExpanded));
        }

        public T Node
        {
            get => _node;
            set => SetValue(ref _node, value, nameof(Node));
        }

        public ICollectionView ChildListView
        {
            get => _childListView;
            set => SetValue(ref _childListView, value, nameof(ChildListView));
        }

        private void UpdateChildrenCheckState()
        {
            foreach (var e in ChildList)
            {
                // A null (mixed) state is never pushed down, so children keep their own values.
                if (IsChecked != null)
                {
                    e.IsChecked = IsChecked;
                }
            }
        }

        /// <summary>
        /// With children A true and B false, neither count equals 2, so the result is null. An
        /// empty list would give true, but this is only called on a parent, which has at least one
        /// child.
        /// </summary>
        private bool? DetermineCheckState()
        {
            var checkedCnt = ChildList.Count(x => x.IsChecked == true);
            if (checkedCnt == ChildList.Count)
            {
                return true;
            }

            var unCheckedCnt = ChildList.Count(x => x.IsChecked == false);
            if (unCheckedCnt == ChildList.Count)
            {
                return false;
            }

            return null;
        }

        private void UpdateCheckState()
        {
            if (ChildList.Count > 0)
            {
                UpdateChildrenCheckState();
            }

            if (Parent != null)
            {
                Parent.IsChecked = Parent.DetermineCheckState();
            }
        }
    }
}
