/*
 * Creates filter view models from FilterFieldView descriptions and from classifier trees of
 * ElementAttr nodes. Single-select and range filters are built directly, multiple-select and
 * classifier filters through injected factory delegates. Filter options become FilterItemViewModel
 * instances, either from field values or from attributes, and classifier trees are copied
 * recursively into TreeNodeViewModel nodes linked to their parents.
 */
using System.Linq;
using Qualelio.Client.BimLib.Common.Wpf.Utils;
using Qualelio.Client.BimLib.User.Entities;
using Qualelio.Client.BimLib.User.Wpf.Utils;
using Qualelio.Client.BimLib.User.Wpf.ViewModels;

namespace Qualelio.Client.BimLib.User.Wpf.Services.Impl
{
    public class FilterViewModelService : IFilterViewModelService
    {
        private readonly ClassifierFilterViewModel.Factory _classifierFilterViewModelFactory;
        private readonly MultipleSelectFilterViewModel.Factory _multipleSelectFilterViewModelFactory;

        public FilterViewModelService(ClassifierFilterViewModel.Factory classifierFilterViewModelFactory,
                                             MultipleSelectFilterViewModel.Factory multipleSelectFilterViewModelFactory)
        {
            _classifierFilterViewModelFactory = classifierFilterViewModelFactory;
            _multipleSelectFilterViewModelFactory = multipleSelectFilterViewModelFactory;
        }

        public IFilterViewModel CreateSingleSelectFilter(FilterFieldView model)
        {
            var vm = new SingleSelectFilterViewModel
            {
                Label = model.Label,
                Id = model.Id,
                Type = model.Type
            };
            foreach (var value in model.Values)
            {
                vm.ItemList.Add(CreateFilterItemViewModel(value));
            }
            // Preselects the first value flagged IsDefault; with none, SelectedItem is null, and
            // with two defaults only the first counts.
            vm.SelectedItem = vm.ItemList.FirstOrDefault(i => i.IsDefault);

            return vm;
        }

        public IFilterViewModel CreateMultipleSelectFilter(FilterFieldView model)
        {
            var vm = _multipleSelectFilterViewModelFactory();
            vm.Label = model.Label;
            vm.Id = model.Id;
            vm.Type = model.Type;
            vm.IsInstantSearch = model.IsInstantSearch;
            foreach (var value in model.Values)
            {
                // Each value becomes a direct child of ItemListHolder with no Parent, so the
                // option tree is one level deep.
                var itemHolder = new TreeNodeViewModel<FilterItemViewModel>
                {
                    Node = CreateFilterItemViewModel(value)
                };
                vm.ItemListHolder.ChildList.Add(itemHolder);
            }

            return vm;
        }

        public IFilterViewModel CreateRangeFilter(FilterFieldView model)
        {
            // Copies label, id and the MinValue and MaxValue bounds from the model.
            return new RangeFilterViewModel
            {
                Label = model.Label,
                Id = model.Id,
                MinValue = model.MinValue,
                MaxValue = model.MaxValue
            };
        }

        public FilterItemViewModel CreateFilterItemViewModel(FilterFieldViewValue model)
        {
            return new FilterItemViewModel
            {
                Id = model.Id,
                Label = model.Label,
                IsDefault = model.IsDefault
            };
        }

        /// <summary>
        /// Attribute-based items take their label from the attribute value and also carry Code and
        /// ParentId; they are never marked as default.
        /// </summary>
        public static FilterItemViewModel CreateFilterItemViewModel(ElementAttr model)
        {
            return new FilterItemViewModel
            {
                Id = model.Id,
                Label = model.Value.ToString(),
                IsDefault = false,
                Code = model.Code,
                ParentId = model.ParentId
            };
        }

        public IFilterViewModel CreateClassifierFilter(TreeNode<ElementAttr> data)
        {
            var classifierVm = _classifierFilterViewModelFactory();
            // The label comes from localized text rather than from the data tree.
            classifierVm.Label = LocalizationHelper.GetString(TextConstants.User.Label.Filter.Classifier.Title);
            // The root node itself is not shown; its children become top-level entries with a null
            // parent.
            foreach (var childData in data.ChildList)
            {
                var childDataVm = CreateClassifierItem(childData, null);
                classifierVm.Tree.ChildList.Add(childDataVm);
            }

            return classifierVm;
        }

        public TreeNodeViewModel<FilterItemViewModel> CreateClassifierItem(TreeNode<ElementAttr> classifierItem,
                                                                           TreeNodeViewModel<FilterItemViewModel> parent)
        {
            var classifierItemVm = new TreeNodeViewModel<FilterItemViewModel>();
            classifierItemVm.Node = CreateFilterItemViewModel(classifierItem.Node);
            classifierItemVm.Parent = parent;
            // Recursion copies the whole subtree depth first and each child gets this node as
            // Parent; for example a node with two children, each having one child, yields five
            // view model nodes.
            foreach (var childData in classifierItem.ChildList)
            {
                var childDataVm = CreateClassifierItem(childData, classifierItemVm);
                classifierItemVm.ChildList.Add(childDataVm);
            }
            return classifierItemVm;
        }
    }
}
