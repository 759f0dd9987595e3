/*
 * Numeric range filter: MinValue and MaxValue hold the available bounds and FromValue and ToValue
 * hold the chosen range, all as nullable decimals. Type is fixed to the range filter constant,
 * unlike the other filters, where Type can be set.
 */
using System;

namespace Qualelio.Client.BimLib.User.Wpf.ViewModels
{
    public class RangeFilterViewModel : BaseViewModel, IRangeFilterViewModel, IFilterViewModel
    {
        #region Fields

        private decimal? _maxValue;
        private decimal? _minValue;
        private decimal? _fromValue;
        private decimal? _toValue;

        private string _label;

        private Guid _id;

        #endregion Fields

        #region Properties

        public Guid Id
        {
            get { return _id; }
            set { SetValue(ref _id, value); }
        }

        public string Label
        {
            get { return _label; }
            set { SetValue(ref _label, value); }
        }

        /// <summary>
        /// The setters accept any value; nothing here keeps FromValue no larger than ToValue, or
        /// either one between MinValue and MaxValue.
        /// </summary>
        public decimal? ToValue
        {
            get { return _toValue; }
            set { SetValue(ref _toValue, value); }
        }

        public decimal? FromValue
        {
            get { return _fromValue; }
            set { SetValue(ref _fromValue, value); }
        }

        public decimal? MinValue
        {
            get { return _minValue; }
            set { SetValue(ref _minValue, value); }
        }

        public decimal? MaxValue
        {
            get { return _maxValue; }
            set { SetValue(ref _maxValue, value); }
        }

        public int Type => Constants.ViewModel.Filter.Type.Range;

        #endregion Properties
    }
}
