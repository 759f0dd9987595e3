// Plain stand-in for Telerik UI for WPF, which no registry serves: only the members that
// Qualelio.Client.BimLib.Common.Telerik and Qualelio.Client.BimLib.User.Wpf call, written from
// those calls. The password box shows a plain WPF PasswordBox.
using System.Globalization;
using System.Resources;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Telerik.Windows.Controls
{
    /// <summary>
    /// The texts of the controls, from one resource manager in one culture, for the whole process.
    /// </summary>
    public class LocalizationManager
    {
        public static LocalizationManager Manager { get; set; }

        public ResourceManager ResourceManager { get; set; }

        public CultureInfo Culture { get; set; }

        /// <summary>
        /// The key's text in the manager's culture, or null when there is none.
        /// </summary>
        public static string GetString(string key)
        {
            return Manager?.ResourceManager?.GetString(key, Manager.Culture);
        }
    }

    public class RadPasswordBox : ContentControl
    {
        public static readonly RoutedEvent PasswordChangedEvent = EventManager.RegisterRoutedEvent(
            "PasswordChanged", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(RadPasswordBox));

        private readonly PasswordBox _passwordBox = new PasswordBox();

        public RadPasswordBox()
        {
            Content = _passwordBox;
            _passwordBox.PasswordChanged += (sender, e) => RaiseEvent(new RoutedEventArgs(PasswordChangedEvent, this));
        }

        public event RoutedEventHandler PasswordChanged
        {
            add { AddHandler(PasswordChangedEvent, value); }
            remove { RemoveHandler(PasswordChangedEvent, value); }
        }

        public string Password
        {
            get { return _passwordBox.Password; }
            set { _passwordBox.Password = value; }
        }
    }

    public enum TileViewItemState
    {
        Minimized,
        Restored,
        Maximized
    }

    public enum FluidContentControlState
    {
        Small,
        Normal,
        Large
    }

    public static class ParentOfTypeExtensions
    {
        /// <summary>
        /// The nearest ancestor of type T in the visual tree, or null.
        /// </summary>
        public static T ParentOfType<T>(this DependencyObject element)
            where T : DependencyObject
        {
            var parent = element == null ? null : VisualTreeHelper.GetParent(element);
            while (parent != null && !(parent is T))
            {
                parent = VisualTreeHelper.GetParent(parent);
            }

            return parent as T;
        }
    }
}
