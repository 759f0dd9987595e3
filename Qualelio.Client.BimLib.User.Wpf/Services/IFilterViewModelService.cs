/*
 * Contract for building filter view models. It has one factory method for each filter kind,
 * working from a field description or a classifier tree, plus builders for single list items and
 * classifier tree nodes.
 */
using Qualelio.Client.BimLib.User.Entities;
using Qualelio.Client.BimLib.User.Wpf.ViewModels;

namespace Qualelio.Client.BimLib.User.Wpf.Services
{
    public interface IFilterViewModelService
    {
        IFilterViewModel CreateSingleSelectFilter(FilterFieldView model);
        IFilterViewModel CreateMultipleSelectFilter(FilterFieldView model);
        IFilterViewModel CreateRangeFilter(FilterFieldView model);
        FilterItemViewModel CreateFilterItemViewModel(FilterFieldViewValue model);

        IFilterViewModel CreateClassifierFilter(TreeNode<ElementAttr> data);

        /// <summary>
        /// The optional parent defaults to null, so callers that build a top-level node can leave
        /// it out.
        /// </summary>
        TreeNodeViewModel<FilterItemViewModel> CreateClassifierItem(TreeNode<ElementAttr> classifierItem,
            TreeNodeViewModel<FilterItemViewModel> parent = null);
    }
}
