/*
 * Code-behind for a window resource dictionary whose template buttons minimize, maximize or
 * restore, and close the window that contains the clicked button. Each handler finds that window
 * through Telerik's ParentOfType, shows any exception text in a message box and then rethrows it.
 * Maximize toggling goes through the window's dispatcher.
 */
using System;
using System.Windows;
using Telerik.Windows.Controls;
using System.Windows.Controls;
using System.Windows.Threading;

namespace Qualelio.Client.BimLib.User.Wpf.Resources.Styles
{
    public partial class WindowResourceDictionary
    {

        public WindowResourceDictionary()
        {
            InitializeComponent();
        }

        private void ButtonMinimizeClick(object sender, RoutedEventArgs e)
        {
            try
            {
                (((Button)sender).ParentOfType<Window>()).WindowState = WindowState.Minimized;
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
            // Dispatcher.Invoke runs the toggle synchronously at Background priority, so this call
            // returns only after the state change has run on the window's dispatcher thread.
            window.Dispatcher.Invoke(DispatcherPriority.Background, new Action(
                () =>
                {
                    // Only Normal and Maximized swap; a Minimized window is left as it is.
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
                ));
        }
    }
}
