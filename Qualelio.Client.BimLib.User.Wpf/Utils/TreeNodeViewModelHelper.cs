/*
 * Helpers for check-box trees of TreeNodeViewModel: they collect the checked payloads, clear every
 * check, sort nodes by check state and attach a view to a node's children.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Data;
using Qualelio.Client.BimLib.User.Wpf.ViewModels;

namespace Qualelio.Client.BimLib.User.Wpf.Utils
{
    public static class TreeNodeViewModelHelper
    {
        public static IList<T> GetSelectedItemList<T>(IList<TreeNodeViewModel<T>> nodeList)
        {
            var list = new List<T>();
            // Only two levels are read. A checked node adds its own Node and skips its children.
            // Any other node adds its checked direct children. Example: a parent in state null
            // with children [true, false] adds just the first child.
            foreach (var item in nodeList)
            {
                if (item.IsChecked == true)
                {
                    list.Add(item.Node);    
                }
                else
                {
                    list.AddRange(item.ChildList
                        .Where(c => c.IsChecked == true)
                        .Select(c => c.Node));
                }
            }
            return list;
        }

        /// <summary>
        /// Recurses through every level and sets each node to false, not null.
        /// </summary>
        public static void ClearSelectedItemList<T>(IList<TreeNodeViewModel<T>> nodeList)
        {
            foreach (var node in nodeList)
            {
                node.IsChecked = false;
                ClearSelectedItemList(node.ChildList);
            }
        }

        public static IEnumerable<TreeNodeViewModel<T>> GetSortedList<T>(this IEnumerable<TreeNodeViewModel<T>> list)
        {
            // Descending order with the comparer puts checked nodes first, then indeterminate,
            // then unchecked; LINQ ordering is stable, so nodes with equal states keep their
            // order; ToList fixes the result as a snapshot.
            return list
                .OrderByDescending(i => i, new TreeNodeViewModelComparer<T>())
                .ToList();
        }

        public static void SetCollectionView<T>(this TreeNodeViewModel<T> node, IEnumerable childList)
        {
            // The default view belongs to the collection instance passed in, so a view built on a
            // sorted copy does not follow later changes to the node's own ChildList.
            var collectionView = CollectionViewSource.GetDefaultView(childList);
            node.ChildListView = collectionView;
        }
    }
}
