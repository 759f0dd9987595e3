/*
 * Bindable pair of strings, a value and a label, for a filter option whose stored value differs
 * from its displayed text; both setters go through SetValue.
 */
namespace Qualelio.Client.BimLib.User.Wpf.ViewModels
{
    public class ValueLabelItemFilterViewModel : BaseViewModel
    {
        #region Fields

        private string _value;
        private string _label;

        #endregion Fields

        public string Value
        {
            get { return _value; }
            set { SetValue(ref _value, value); }
        }

        #region Properties

        public string Label
        {
            get { return _label; }
            set { SetValue(ref _label, value); }
        }

        #endregion Properties
    }
}
