/*
 * Contract for building a single attribute view model from a sequence of element attributes,
 * shaped by a view configuration.
 */
using System.Collections.Generic;
using Qualelio.Client.BimLib.User.Entities;
using Qualelio.Client.BimLib.User.Wpf.ViewModels;

namespace Qualelio.Client.BimLib.User.Wpf.Services
{
    public interface IElementAttrViewModelFactoryService
    {
        ElementAttrViewModel CreateElementAttrViewModel(IEnumerable<ElementAttr> attrModelList,
            ElementViewAttrConfig config);
    }
}
