/*
 * Filters a two-level classifier tree by a case-insensitive substring match on node labels. An
 * empty search clears the filter, one or two characters leave the view as it is, and three or more
 * apply the filter. A top-level node stays visible if its own label matches or any of its children
 * match. Its matching children then become its sorted child view, and it is expanded.
 */
using System;
using System.Linq;
using Qualelio.Client.BimLib.User.Wpf.Utils;
using Qualelio.Client.BimLib.User.Wpf.ViewModels;

namespace Qualelio.Client.BimLib.User.Wpf.Commands
{
    public class SearchClassifierCommand : BaseCommand
    {
        public override bool CanExecute(object parameter)
        {
            return parameter is ClassifierFilterViewModel;
        }

        public override void Execute(object parameter)
        {
            var viewModel = (ClassifierFilterViewModel)parameter;

            if (viewModel.SearchString.Length == 0)
            {
                viewModel.ClearFilter();
                return;
            }

            // For example, "ab" changes nothing, while "abc" filters.
            if (viewModel.SearchString.Length > 2)
            {
                GetFilteredData(viewModel);
            }
        }

        private static void GetFilteredData(ClassifierFilterViewModel viewModel)
        {
            // These are top-level nodes whose own label contains the search text.
            var filteredData = viewModel.Tree.ChildList
                .Where(c => c.Node.Label.IndexOf(viewModel.SearchString, StringComparison.OrdinalIgnoreCase) != -1)
                .ToList();

            foreach (var nodeViewModel in viewModel.Tree.ChildList)
            {
                var subFilteredData = nodeViewModel.ChildList
                    .Where(c => c.Node.Label.IndexOf(viewModel.SearchString, StringComparison.OrdinalIgnoreCase) != -1)
                    .ToList();

                if (subFilteredData.Any())
                {
                    // Matching by Node.Id keeps a parent from being added twice when it matched by
                    // its own label and also has matching children.
                    if (filteredData.FirstOrDefault(c => c.Node.Id == nodeViewModel.Node.Id) == null)
                    {
                        filteredData.Add(nodeViewModel);
                    }

                    nodeViewModel.SetCollectionView(subFilteredData.GetSortedList());
                    nodeViewModel.IsExpanded = true;
                }
                else
                {
                    // This also applies to a parent kept only for its own label, so it shows no
                    // children.
                    nodeViewModel.ChildListView = null;
                }
            }
            viewModel.Tree.SetCollectionView(filteredData.GetSortedList());
        }
    }
}
