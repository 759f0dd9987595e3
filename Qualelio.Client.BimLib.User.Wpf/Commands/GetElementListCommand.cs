/*
 * Loads the full element list into a LibraryViewModel. It fetches the elements and the view config
 * from the element service, and the factory turns each element into a view model. The new view
 * models replace the contents of ElementList, and the total count is fetched afterwards in a
 * separate call. The typed Execute overload can be awaited directly, and the object overload casts
 * its parameter and forwards to it. IsBusy is set while the list loads, and CanExecute reports
 * false while it is set.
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
    public class GetElementListCommand: BaseCommand
    {
        private readonly IElementService _elementService;
        private readonly IElementViewModelFactoryService _elementViewModelFactoryService;

        public GetElementListCommand(IElementService elementService, IElementViewModelFactoryService elementViewModelFactoryService)
        {
            _elementService = elementService;
            _elementViewModelFactoryService = elementViewModelFactoryService;
        }

        /// <summary>
        /// Refuses any parameter that is not a LibraryViewModel, null included, so the cast in
        /// Execute only meets that type through a command binding; it also refuses while a load is
        /// running, so bound controls stay disabled until IsBusy drops.
        /// </summary>
        public override bool CanExecute(object parameter)
        {
            if (!(parameter is LibraryViewModel itemsVm))
            {
                return false;
            }

            return !itemsVm.IsBusy;
        }

        public override async void Execute(object parameter)
        {       
            LibraryViewModel viewModel = (LibraryViewModel)parameter;
            await Execute(viewModel);            
        }

        public async Task Execute(LibraryViewModel viewModel)
        {
            try
            {
                await GetElementList(viewModel);
            }
            catch (Exception ex)
            {
                viewModel.IsBusy = false;
                MessageBox.Show(ex.Message);
            }
        }

        private async Task GetElementList(LibraryViewModel viewModel)
        {
            // If either service call throws, Execute releases IsBusy and shows the error.
            viewModel.IsBusy = true;

            ElementModel[] elementList = await _elementService.GetElementList();           
            ElementViewConfig elementViewConfig = await _elementService.GetElementViewConfig();

            // The list is cleared only after both service calls have returned, so a failed request
            // leaves the previously shown elements in place.
            viewModel.ElementList.Clear();
            foreach (ElementModel elementModel in elementList)
            {
                ElementViewModel elementViewModel = _elementViewModelFactoryService.CreateElementViewModel(elementModel,
                        elementViewConfig);
                viewModel.ElementList.Add(elementViewModel);
            }

            // IsBusy is released before the count request, so the list is usable while the count
            // is still loading; an exception from the count call is still caught by Execute.
            viewModel.IsBusy = false;

            viewModel.ElementCount = await GetElementCount();
        }

        private async Task<int> GetElementCount()
        {
            return await _elementService.GetElementCount();
        }
    }
}
