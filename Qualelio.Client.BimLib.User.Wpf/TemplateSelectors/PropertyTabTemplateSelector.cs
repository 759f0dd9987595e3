/*
 * Chooses the template for an element's property tabs: a FileListViewModel gets
 * FileListTabTemplate, and every other item, null included, gets PropertyTabTemplate.
 */
using System.Windows;
using System.Windows.Controls;
using Qualelio.Client.BimLib.User.Wpf.ViewModels;

namespace Qualelio.Client.BimLib.User.Wpf.TemplateSelectors
{
    public class PropertyTabTemplateSelector : DataTemplateSelector
    {
        public DataTemplate PropertyTabTemplate { get; set; }
        public DataTemplate FileListTabTemplate { get; set; }

        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            return item is FileListViewModel ? FileListTabTemplate : PropertyTabTemplate;
        }
    }
}
