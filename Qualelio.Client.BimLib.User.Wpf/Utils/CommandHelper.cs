/*
 * Runs the command bound to a command source in the same way WPF's own sources do. A routed
 * command is checked and run against the source's CommandTarget. Any other ICommand gets
 * CanExecute and Execute with the source's parameter only.
 */
using System.Security;
using System.Windows;
using System.Windows.Input;

namespace Qualelio.Client.BimLib.User.Wpf.Utils
{
    [SecurityCritical]
    internal static class CommandHelper
    {
        internal static void ExecuteCommandSource(ICommandSource commandSource)
        {
            ICommand command = commandSource.Command;

            // With no command bound, nothing happens.
            if (command != null)
            {
                object parameter = commandSource.CommandParameter;
                IInputElement target = commandSource.CommandTarget;
                RoutedCommand routedCommand = command as RoutedCommand;
                if (routedCommand != null)
                {
                    if (target == null)
                    {
                        // The source itself becomes the routing target when no target is set; if
                        // it is not an IInputElement, the target stays null.
                        target = commandSource as IInputElement;
                    }
                    if (routedCommand.CanExecute(parameter, target))
                    {
                        routedCommand.Execute(parameter, target);
                    }
                }
                else if (command.CanExecute(parameter))
                {
                    command.Execute(parameter);
                }
            }
        }

    }

}
