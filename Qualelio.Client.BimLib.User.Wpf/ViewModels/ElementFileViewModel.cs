/*
 * Bindable model of one file attached to a library element: its id, name, title and file type, a
 * busy flag, the owning element's id, and save and open commands assigned from outside. The
 * Factory delegate lets a container create new instances.
 */
using System;
using Qualelio.Client.BimLib.User.Wpf.Commands;
using Qualelio.Client.BimLib.User.Entities;

namespace Qualelio.Client.BimLib.User.Wpf.ViewModels
{
    public class ElementFileViewModel : BaseViewModel
    {
        #region Fields

        private Guid _id;
        private string _title;
        private string _name;
        private ElementFileType _type;
        private bool _isBusy;

        #endregion Fields

        #region Properties

        public ElementFileType Type
        {
            get { return _type; }
            set { SetValue(ref _type, value); }
        }

        public string Name
        {
            get { return _name; }
            set { SetValue(ref _name, value); }
        }

        public string Title
        {
            get { return _title; }
            set { SetValue(ref _title, value); }
        }
        
        public Guid Id
        {
            get { return _id; }
            set { SetValue(ref _id, value); }
        }

        public bool IsBusy
        {
            get { return _isBusy; }
            set { SetValue(ref _isBusy, value); }
        }

        /// <summary>
        /// A plain auto-property, so unlike the other properties here it does not go through
        /// SetValue.
        /// </summary>
        public Guid ElementId { get; set; }
        
        #endregion Properties

        #region Commands
        
        /// <summary>
        /// Both commands have public setters and stay null until they are assigned.
        /// </summary>
        public SaveFileCommand SaveFileCommand { get; set; }
        
        public OpenFileCommand OpenFileCommand { get; set; }
        
        #endregion

        public delegate ElementFileViewModel Factory();
    }
}
