/*
 * Runs a filtered search for a LibraryViewModel. It builds an ElementSearchRequest from the search
 * text and each filter in FilterList and sends it to the element service. The results are turned
 * into view models by the factory and rebuild ElementList, and the same request is then used to
 * ask for the matching count. Each filter kind writes to its own part of the request: classifier
 * selections go to ClassifierIdList, single and multiple selections to LookupList, and ranges to
 * RangeList. Filters with nothing selected add nothing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Qualelio.Client.BimLib.User.Entities;
using Qualelio.Client.BimLib.User.Services;
using Qualelio.Client.BimLib.User.Wpf.Services;
using Qualelio.Client.BimLib.User.Wpf.Utils;
using Qualelio.Client.BimLib.User.Wpf.ViewModels;

namespace Qualelio.Client.BimLib.User.Wpf.Commands
{
    public class ProcessFilterCommand : BaseCommand
    {
        private readonly IElementService _elementService;
        private readonly IElementViewModelFactoryService _elementViewModelFactoryService;      


        public ProcessFilterCommand(
            IElementService elementService,
            IElementViewModelFactoryService elementViewModelFactoryService)
        {
            _elementService = elementService;
            _elementViewModelFactoryService = elementViewModelFactoryService;
        }

        public override bool CanExecute(object parameter)
        {
            if (!(parameter is LibraryViewModel itemsVm))
            {
                return false;
            }

            return !itemsVm.IsBusy;
        }

        public override void Execute(object parameter)
        {       
            LibraryViewModel viewModel = (LibraryViewModel)parameter;
            GetElementList(viewModel);  
        }

        /// <summary>
        /// Execute does not await this method, so all exceptions are caught here; IsBusy is cleared
        /// early so the list is usable while the count loads, and finally clears it again on the
        /// error path.
        /// </summary>
        private async void GetElementList(LibraryViewModel viewModel)
        {
            try
            {
                viewModel.IsBusy = true;

                ElementSearchRequest searchRequest = CreateSearchRequest(viewModel);
                ElementModel[] elementList = await _elementService.Search(searchRequest);
                ElementViewConfig elementViewConfig = await _elementService.GetElementViewConfig();

                // Cleared only after both the search and the config request succeed, so a failed
                // search keeps the previous results on screen.
                viewModel.ElementList.Clear();
                foreach (ElementModel elementModel in elementList)
                {
                    ElementViewModel elementViewModel = _elementViewModelFactoryService.CreateElementViewModel(elementModel,
                        elementViewConfig);
                    viewModel.ElementList.Add(elementViewModel);
                }

                viewModel.IsBusy = false;

                // The same request object is reused, so the count reflects exactly the criteria
                // used for the list.
                viewModel.ElementCount = await _elementService.GetElementCount(searchRequest);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            finally
            {
                viewModel.IsBusy = false;
            }
        }


        private static ElementSearchRequest CreateSearchRequest(LibraryViewModel viewModel)
        {
            ElementSearchRequest searchRequest = new ElementSearchRequest();
          
            // Null or empty search text leaves Text at its default instead of setting it.
            if (!string.IsNullOrEmpty(viewModel.SearchText))
            {
                searchRequest.Text = viewModel.SearchText;
            }

            foreach (IFilterViewModel filterViewModel in viewModel.FilterList)
            {
                ProcessFilter(searchRequest, filterViewModel);
            }

            return searchRequest;
        }

        private static void ProcessFilter(ElementSearchRequest searchRequest, IFilterViewModel filterViewModel)
        {
            // Dispatch is by runtime type, and a filter of any other type adds nothing; entries
            // are appended in FilterList order.
            switch (filterViewModel)
            {
                case MultipleSelectFilterViewModel multipleSelectFilter: ProcessMultiSelectFilter(searchRequest, multipleSelectFilter); break;
                case SingleSelectFilterViewModel singleSelectFilter: ProcessSingleSelectFilter(searchRequest, singleSelectFilter); break;
                case ClassifierFilterViewModel classifierFilter: ProcessClassifierFilter(searchRequest, classifierFilter); break;
                case RangeFilterViewModel rangeFilter: ProcessRangeFilter(searchRequest, rangeFilter); break;
            }
        }

        private static void ProcessClassifierFilter(ElementSearchRequest searchRequest, ClassifierFilterViewModel classifierFilter)
        {
            if (classifierFilter == null)
            {
                return;
            }

            // The selected items are gathered from the nodes below the tree root, and their Ids
            // become classifier ids; an empty selection adds no classifier constraint.
            IList<FilterItemViewModel> selectedList =
                TreeNodeViewModelHelper.GetSelectedItemList<FilterItemViewModel>(classifierFilter.Tree.ChildList);
            if (selectedList.Count == 0)
            {
                return;
            }

            foreach (var idClassifier in selectedList.Select(i=>i.Id))
            {
                searchRequest.ClassifierIdList.Add(idClassifier);
            }
        }

        private static void ProcessMultiSelectFilter(ElementSearchRequest searchRequest, MultipleSelectFilterViewModel multipleSelectFilter)
        {
            // An empty selection adds no lookup entry at all, rather than an entry with an empty
            // ValueList.
            if (multipleSelectFilter.SelectedItemList.Count == 0)
            {
                return;
            }
            // One entry per filter, keyed by the filter's Id and holding the Ids of all selected
            // items; for example, filter 7 with items 3 and 5 selected yields Id 7 and ValueList
            // [3, 5].
            SearchLookupValue val = new SearchLookupValue
            {
                Id = multipleSelectFilter.Id
            };

            foreach (var idFilterItem in multipleSelectFilter.SelectedItemList.Select(i => i.Id))
            {
                val.ValueList.Add(idFilterItem);
            }
            searchRequest.LookupList.Add(val);
        }
        private static void ProcessSingleSelectFilter(ElementSearchRequest searchRequest, SingleSelectFilterViewModel singleSelectFilter)
        {
            if (singleSelectFilter.SelectedItem == null)
            {
                return;
            }

            // Same shape as the multi-select entry, but with exactly one value, the selected
            // item's Id.
            SearchLookupValue val = new SearchLookupValue
            {
                Id = singleSelectFilter.Id
            };

            val.ValueList.Add(singleSelectFilter.SelectedItem.Id);
            searchRequest.LookupList.Add(val);
        }
        private static void ProcessRangeFilter(ElementSearchRequest searchRequest, RangeFilterViewModel rangeFilter)
        {
            // The range is sent if either bound is set, so open-ended ranges are allowed:
            // FromValue 10 with no ToValue becomes a range whose upper bound is null.
            if(!rangeFilter.FromValue.HasValue && !rangeFilter.ToValue.HasValue)
            {
                return;
            }

            SearchRangeValue rangeValue = new SearchRangeValue
            {
                Id =rangeFilter.Id,
                FromValue = rangeFilter.FromValue,
                ToValue = rangeFilter.ToValue,
            };

            searchRequest.RangeList.Add(rangeValue);
        }

    }
}
