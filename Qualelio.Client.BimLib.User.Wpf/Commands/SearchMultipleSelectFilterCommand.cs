/*
 * Searches a multiple-select filter's items either locally, when IsInstantSearch is set, or
 * through IFilterService. A remote search rebuilds ChildList from the checked items plus the new
 * results not already present by Id. That list is then narrowed by a case-insensitive label match
 * and shown sorted. Clearing resets the view locally, or re-queries the service with the empty
 * search string and replaces ChildList. Search strings of one or two characters are ignored.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Qualelio.Client.BimLib.Common.Wpf;
using Qualelio.Client.BimLib.User.Entities;
using Qualelio.Client.BimLib.User.Services;
using Qualelio.Client.BimLib.User.Wpf.Services;
using Qualelio.Client.BimLib.User.Wpf.Utils;
using Qualelio.Client.BimLib.User.Wpf.ViewModels;

namespace Qualelio.Client.BimLib.User.Wpf.Commands
{
    public class SearchMultipleSelectFilterCommand : BaseCommand
    {
        private readonly IFilterService _filterService;
        private readonly IFilterViewModelService _filterViewModelService;

        public SearchMultipleSelectFilterCommand(IFilterService filterService,
            IFilterViewModelService filterViewModelService)
        {
            _filterService = filterService;
            _filterViewModelService = filterViewModelService;
        }

        public override bool CanExecute(object parameter)
        {
            return parameter is MultipleSelectFilterViewModel;
        }

        /// <summary>
        /// Because this is async void, the command caller cannot await it; the view updates after
        /// the remote call completes.
        /// </summary>
        public override async void Execute(object parameter)
        {
            var viewModel = (MultipleSelectFilterViewModel)parameter;

            if (viewModel.SearchString.Length == 0)
            {
                await ClearFilter(viewModel);
            }
            else if (viewModel.SearchString.Length > 2)
            {
                await SetFilteredData(viewModel);
            }
        }

        private async Task SetFilteredData(MultipleSelectFilterViewModel viewModel)
        {
            if (viewModel.IsInstantSearch)
            {
                var filteredData = GetFilteredDataLocal(viewModel);
                viewModel.ItemListHolder.SetCollectionView(filteredData.GetSortedList());
            }
            else
            {
                // Remote results replace ChildList before local filtering. Checked items whose
                // label does not match stay in ChildList but are hidden from the view.
                var filteredData = await GetFilteredDataRemote(viewModel);
                SetFilteredData(viewModel, filteredData);

                var finalData = GetFilteredDataLocal(viewModel);
                viewModel.ItemListHolder.SetCollectionView(finalData.GetSortedList());
            }
        }

        private static IList<TreeNodeViewModel<FilterItemViewModel>> GetFilteredDataLocal(
            MultipleSelectFilterViewModel viewModel)
        {
            // Case-insensitive substring match on Label, e.g. "wal" matches "Wall".
            return viewModel.ItemListHolder.ChildList
                .Where(i => i.Node.Label.IndexOf(viewModel.SearchString, System.StringComparison.OrdinalIgnoreCase) !=
                            -1)
                .ToList();
        }

        private static void SetFilteredData(MultipleSelectFilterViewModel viewModel,
            IList<TreeNodeViewModel<FilterItemViewModel>> data)
        {
            // The existing ChildList collection is mutated rather than replaced, so anything
            // holding that instance sees the new items.
            viewModel.ItemListHolder.ChildList.Clear();
            foreach (var item in data)
            {
                viewModel.ItemListHolder.ChildList.Add(item);
            }
        }

        private async Task<IList<TreeNodeViewModel<FilterItemViewModel>>> GetFilteredDataRemote(
            MultipleSelectFilterViewModel viewModel)
        {
            // This deferred query is evaluated only when copied into result, after the search has
            // returned.
            var checkedItemList = viewModel.ItemListHolder.ChildList.Where(i => i.IsChecked == true);
            var searchResult = await _filterService.SearchFilter(viewModel.Id, viewModel.SearchString);

            var result = new List<TreeNodeViewModel<FilterItemViewModel>>(checkedItemList);
            foreach (var fieldViewValue in searchResult)
            {
                // Dedupes by Id against checked items and earlier results. For example, if item 5
                // is checked and the search returns 5 and 7, the existing node for 5 is kept with
                // its check state and a new node is built for 7.
                if (!result.Any(i => i.Node.Id == fieldViewValue.Id))
                {
                    var itemViewModel = _filterViewModelService.CreateFilterItemViewModel(fieldViewValue);
                    var newTreeNode = new TreeNodeViewModel<FilterItemViewModel> { Node = itemViewModel };
                    result.Add(newTreeNode);
                }
            }

            return result;
        }

        private async Task ClearFilter(MultipleSelectFilterViewModel viewModel)
        {
            if (viewModel.IsInstantSearch)
            {
                ClearFilterLocal(viewModel);
            }
            else
            {
                await ClearFilterRemote(viewModel);
            }
        }

        private async Task ClearFilterRemote(MultipleSelectFilterViewModel viewModel)
        {
            // SearchString is empty here, so the service is queried with an empty string; checked
            // items are still kept first.
            var originalData = await GetFilteredDataRemote(viewModel);

            SetFilteredData(viewModel, originalData);
            viewModel.ItemListHolder.SetCollectionView(originalData.GetSortedList());
        }

        private static void ClearFilterLocal(MultipleSelectFilterViewModel viewModel)
        {
            // The current ChildList is shown unfiltered, so after a remote search it holds only
            // that search's items.
            var originalData = viewModel.ItemListHolder.ChildList;

            viewModel.ItemListHolder.SetCollectionView(originalData.GetSortedList());
        }
    }
}
