/*
 * Contract for turning one element model and its view configuration into an element view model.
 */
using Qualelio.Client.BimLib.User.Entities;
using Qualelio.Client.BimLib.User.Wpf.ViewModels;

namespace Qualelio.Client.BimLib.User.Wpf.Services
{
    public interface IElementViewModelFactoryService
    {
        ElementViewModel CreateElementViewModel(ElementModel model, ElementViewConfig config);
    }
}
