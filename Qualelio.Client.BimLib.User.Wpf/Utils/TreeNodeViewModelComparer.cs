/*
 * Orders tree nodes by their three-state check mark: unchecked (false) is lowest, indeterminate
 * (null) is in the middle and checked (true) is highest; equal states compare as 0.
 */
using System.Collections.Generic;
using Qualelio.Client.BimLib.User.Wpf.ViewModels;

namespace Qualelio.Client.BimLib.User.Wpf.Utils
{
    public class TreeNodeViewModelComparer<T> : IComparer<TreeNodeViewModel<T>>
    {
        public int Compare(TreeNodeViewModel<T> x, TreeNodeViewModel<T> y)
        {
            if (x.IsChecked == y.IsChecked)
            {
                return 0;
            }

            // Example: x checked and y indeterminate gives 1, so x sorts above y when ordering
            // descending.
            if (x.IsChecked == true && (y.IsChecked == null || y.IsChecked == false))
            {
                return 1;
            }

            if (y.IsChecked == true && (x.IsChecked == null || x.IsChecked == false))
            {
                return -1;
            }

            if (x.IsChecked == null && y.IsChecked == false)
            {
                return 1;
            }

            if (x.IsChecked == false && y.IsChecked == null)
            {
                return -1;
            }

            return 0;
        }
    }
}
