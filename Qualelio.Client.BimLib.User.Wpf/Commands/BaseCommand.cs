using System;
using System.Windows.Input;

namespace Qualelio.Client.BimLib.User.Wpf.Commands
{
    /// <summary>
    /// A command that can always run unless a derived command says otherwise; WPF asks again
    /// whenever the command manager requeries.
    /// </summary>
    public abstract class BaseCommand : ICommand
    {
        public event EventHandler CanExecuteChanged
        {
            add { CommandManager.RequerySuggested += value; }
            remove { CommandManager.RequerySuggested -= value; }
        }

        public virtual bool CanExecute(object parameter)
        {
            return true;
        }

        public abstract void Execute(object parameter);
    }
}
