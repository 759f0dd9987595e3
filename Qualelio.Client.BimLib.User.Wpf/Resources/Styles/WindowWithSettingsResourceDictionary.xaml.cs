/*
 * Code-behind for a settings-window resource dictionary whose template buttons minimize, maximize
 * or restore, and close the window that contains the clicked button. Each handler locates that
 * Window through Telerik's ParentOfType, reports any exception in a message box and rethrows it.
 * Maximize toggling is queued on the window's dispatcher and performed by SwitchStateDispatched.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using Telerik.Windows.Controls;

namespace Qualelio.Client.BimLib.User.Wpf.Resources.Styles
{
    public partial class WindowWithSettingsResourceDictionary
    {

        public WindowWithSettingsResourceDictionary()
        {
            InitializeComponent();
        }

        private void ButtonMinimizeClick(object sender, RoutedEventArgs e)
        {
            try
            {
                (((Button) sender).ParentOfType<Window>()).WindowState = WindowState.Minimized;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
                throw;
            }
        }

        private void ButtonMaximizeClick(object sender, RoutedEventArgs e)
        {
            try
            {
                SwitchState(((Button)sender).ParentOfType<Window>());
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
                throw;
            }
        }

        private void ButtonCloseClick(object sender, RoutedEventArgs e)
        {
            try
            {
                (((Button)sender).ParentOfType<Window>()).Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
                throw;
            }
        }


        private static void SwitchState(Window window)
        {
            // A button with no enclosing Window makes the maximize click do nothing rather than
            // fail.
            if (window == null)
                return;

            // Invoke blocks until the toggle has run at Background priority on the window's
            // dispatcher thread.
            window.Dispatcher.Invoke(DispatcherPriority.Background, new Action(
                () =>
                    {
                        SwitchStateDispatched(window);
                    }
                    ));
        }

        private static void SwitchStateDispatched(Window window)
        {
            if (window == null)
                return;

            // Normal becomes Maximized and Maximized becomes Normal; Minimized is not changed.
            switch (window.WindowState)
            {
                case WindowState.Normal:
                    window.WindowState = WindowState.Maximized;
                    break;
                case WindowState.Maximized:
                    window.WindowState = WindowState.Normal;
                    break;
            }
        }
    }
}
