/*
 * Chooses the tree item template for filter nodes: a node with at least one child gets
 * HasChildTemplate, a leaf gets NoChildTemplate, and any item that is not a filter tree node gets
 * null.
 */
using System.Windows;
using System.Windows.Controls;
using Qualelio.Client.BimLib.User.Wpf.ViewModels;

namespace Qualelio.Client.BimLib.User.Wpf.TemplateSelectors
{
    public class ClassifierItemTemplateSelector : DataTemplateSelector
    {
        public DataTemplate HasChildTemplate { get; set; }
        public DataTemplate NoChildTemplate { get; set; }
        
        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            if (!(item is TreeNodeViewModel<FilterItemViewModel> filter))
            {
                return null;
            }
           
            // Decided from the child count at the moment the template is picked.
            return filter.ChildList.Count != 0 ? HasChildTemplate : NoChildTemplate;
        }
    }
}
