/*
 * Builds the filter panel of a LibraryViewModel. The classifier tree filter comes first, from the
 * classifier filter service, followed by one filter view model for each field in the filter
 * service config, all appended to FilterList. Each of the two steps catches its own exceptions and
 * shows the message, so a classifier failure does not stop the config-driven filters from loading.
 * FilterList is not cleared beforehand, so running the command twice appends a second set of
 * filters.
 */
using System;
using System.Threading.Tasks;
using System.Windows;
using Qualelio.Client.BimLib.User.Entities;
using Qualelio.Client.BimLib.User.Services;
using Qualelio.Client.BimLib.User.Wpf.Services;
using Qualelio.Client.BimLib.User.Wpf.ViewModels;

namespace Qualelio.Client.BimLib.User.Wpf.Commands
{
    public class InitFilterCommand : BaseCommand
    {
        private readonly IFilterService _filterService;
        private readonly IFilterViewModelService _filterViewModelService;
        private readonly IClassifierFilterService _classifierFilterService;

        public InitFilterCommand(IFilterService filterService, 
            IFilterViewModelService filterViewModelService,
            IClassifierFilterService classifierFilterService)
        {
            _filterService = filterService;
            _filterViewModelService = filterViewModelService;
            _classifierFilterService = classifierFilterService;
        }

        /// <summary>
        /// Only the parameter type is checked here; IsBusy is not consulted, unlike the
        /// list-loading commands.
        /// </summary>
        public override bool CanExecute(object parameter) => parameter is LibraryViewModel;

        public override async void Execute(object parameter)
        {            
            LibraryViewModel viewModel = (LibraryViewModel)parameter;
            await Execute(viewModel);
        }

        public async Task Execute(LibraryViewModel viewModel)
        {
            // The order fixes the panel layout: the classifier filter is added first, so it
            // precedes every config filter in FilterList.
            await InitClassifierFilter(viewModel);
            await InitAllFilter(viewModel);
        }

        
        private async Task InitAllFilter(LibraryViewModel viewModel)
        {
            try
            {
                FilterViewConfig filterConfig = await _filterService.GetConfig();

                foreach (FilterFieldView filter in filterConfig.Filters)
                {
                    IFilterViewModel filterViewModel = null;
                    // Filter.Type selects the factory method; a type matching none of the three
                    // constants leaves filterViewModel null, and that field is skipped.
                    switch (filter.Type)
                    {
                        case Constants.ViewModel.Filter.Type.SingleSelectList: filterViewModel = _filterViewModelService.CreateSingleSelectFilter(filter); break;
                        case Constants.ViewModel.Filter.Type.MultipleSelectList: filterViewModel = _filterViewModelService.CreateMultipleSelectFilter(filter); break;                        
                        case Constants.ViewModel.Filter.Type.Range: filterViewModel = _filterViewModelService.CreateRangeFilter(filter); break;
                        default: break;
                    }

                    if (filterViewModel != null)
                    {
                        viewModel.FilterList.Add(filterViewModel);
                    }
                }
            }
            catch (Exception ex)
            {
                // If the config request or a factory call throws partway through the loop, the
                // filters already added stay in FilterList.
                MessageBox.Show(ex.Message);
            }
        }

        private async Task InitClassifierFilter(LibraryViewModel viewModel)
        {
            try
            {
                TreeNode<ElementAttr> root = await _classifierFilterService.GetData();
                IFilterViewModel classifierFilterViewModel = _filterViewModelService.CreateClassifierFilter(root);

                viewModel.FilterList.Add(classifierFilterViewModel);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

    }
}
