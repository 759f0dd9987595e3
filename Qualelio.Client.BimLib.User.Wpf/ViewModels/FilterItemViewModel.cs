/*
 * Bindable model of one selectable filter value, with an id, a display label, a code, a default
 * flag and the id of its parent item. It is the payload of the multiple-select filter's tree nodes
 * and the item type of the single-select filter's list.
 */
using System;

namespace Qualelio.Client.BimLib.User.Wpf.ViewModels
{
    public class FilterItemViewModel : BaseViewModel
    {
        #region Fields

        private Guid _id;
        private string _label;
        private bool _isDefault;
        private Guid _parentId;
        private string _code;

        #endregion Fields

        public string Code
        {
            get { return _code; }
            set { SetValue(ref _code, value); }
        }

        /// <summary>
        /// A plain Guid rather than a nullable one, so it always holds a value.
        /// </summary>
        public Guid ParentId
        {
            get { return _parentId; }
            set { SetValue(ref _parentId, value); }
        }

        public bool IsDefault
        {
            get { return _isDefault; }
            set { SetValue(ref _isDefault, value); }
        }

        #region Properties

        public string Label
        {
            get { return _label; }
            set { SetValue(ref _label, value); }
        }

        public Guid Id
        {
            get { return _id; }
            set { SetValue(ref _id, value); }
        }

        #endregion Properties
    }
}
