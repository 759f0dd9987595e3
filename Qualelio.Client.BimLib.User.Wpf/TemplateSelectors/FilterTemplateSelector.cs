/*
 * Supplies the data template for each filter item: SelectTemplate matches the filter's numeric
 * Type against the filter type constants and returns the template property set for that kind.
 */
using System.Windows;
using System.Windows.Controls;
using Qualelio.Client.BimLib.User.Wpf.ViewModels;

namespace Qualelio.Client.BimLib.User.Wpf.TemplateSelectors
{
    public class FilterTemplateSelector : DataTemplateSelector
    {
        /// <summary>
        /// Each template stays null until assigned, so a kind whose template is never set gets no
        /// custom template even when its type matches.
        /// </summary>
        public DataTemplate SingleSelectFilter { get; set; }
        public DataTemplate MultipleSelectFilter { get; set; }
        public DataTemplate ClassifierFilter { get; set; }
        public DataTemplate RangeFilter { get; set; }

        /// <summary>
        /// Chooses a template by numeric filter type. An unknown type or a non-filter item returns
        /// null, so nothing custom is shown.
        /// </summary>
        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            if (item is IFilterViewModel fvm)
                switch (fvm.Type)
                {
                    // RangeFilterViewModel returns Range as a fixed Type, so it always lands on
                    // RangeFilter.
                    case Constants.ViewModel.Filter.Type.SingleSelectList:
                        return SingleSelectFilter;
                    case Constants.ViewModel.Filter.Type.MultipleSelectList:
                        return MultipleSelectFilter;
                    case Constants.ViewModel.Filter.Type.Classifier:
                        return ClassifierFilter;
                    case Constants.ViewModel.Filter.Type.Range:
                        return RangeFilter;
                }

            return null;
        }
    }
}
