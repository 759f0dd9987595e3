/*
 * Bindable models for an element's attribute tab: a labelled section holding an observable list of
 * attribute rows, each with a name, a display label and a value.
 */
using System.Collections.ObjectModel;

namespace Qualelio.Client.BimLib.User.Wpf.ViewModels
{
    public class ElementAttributeSectionViewModel : BaseViewModel, IPropertyTabViewModel
    {
        #region Properties

        /// <summary>
        /// Get-only and created once, so bindings stay attached; rows are added to it in place.
        /// </summary>
        public ObservableCollection<ElementAttrViewModel> PropertyList { get; } = new ObservableCollection<ElementAttrViewModel>();

        #endregion Properties

        #region Fields

        private string _label;

        #endregion

        public string Label
        {
            get { return _label; }
            set { SetValue(ref _label, value); }
        }
    }

    public class ElementAttrViewModel : BaseViewModel
    {
        #region Fields

        private string _name;
        /// <summary>
        /// Typed object, but the attribute factory fills it with a formatted string.
        /// </summary>
        private object _value;
        private string _label;

        #endregion Fields

        public string Label
        {
            get { return _label; }
            set { SetValue(ref _label, value); }
        }

        public string Name
        {
            get { return _name; }
            set { SetValue(ref _name, value); }
        }

        public object Value
        {
            get { return _value; }
            set { SetValue(ref _value, value); }
        }
        
    }
}
