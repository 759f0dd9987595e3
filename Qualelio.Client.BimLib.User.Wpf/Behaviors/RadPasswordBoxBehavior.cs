/*
 * Keeps a string attached property in two-way sync with a RadPasswordBox's Password so it can be
 * data-bound. Setting Attach to true subscribes PasswordChanged, which copies each typed value
 * into the attached property. When the bound value changes from elsewhere,
 * OnPasswordPropertyChanged writes it into the box. The private IsUpdating flag lets that callback
 * tell an echo of the box's own edit from a new outside value.
 */
using System.Windows;
using Telerik.Windows.Controls;

namespace Qualelio.Client.BimLib.User.Wpf.Behaviors
{
    // usage
    // <telerik:RadPasswordBox ...
    //     PasswordChar="*"
    //     behaviors:RadPasswordBoxBehavior.Attach="True"
    //     behaviors:RadPasswordBoxBehavior.Password="{Binding Password, Mode=TwoWay}" />

    public static class RadPasswordBoxBehavior
    {
        /// <summary>
        /// Defaults to an empty string, so OnPasswordPropertyChanged runs only once a non-empty
        /// value or a later change arrives.
        /// </summary>
        public static readonly DependencyProperty PasswordProperty =
            DependencyProperty.RegisterAttached(Constants.DependencyProperty.RadPasswordBox.Behavior.Password, typeof(string), typeof(RadPasswordBoxBehavior),
                new FrameworkPropertyMetadata(string.Empty, OnPasswordPropertyChanged));

        public static readonly DependencyProperty AttachProperty =
            DependencyProperty.RegisterAttached(Constants.DependencyProperty.RadPasswordBox.Behavior.Attach, typeof(bool), typeof(RadPasswordBoxBehavior), new PropertyMetadata(false, Attach));

        /// <summary>
        /// Private flag that is true only while PasswordChanged pushes the box's value into
        /// PasswordProperty.
        /// </summary>
        private static readonly DependencyProperty IsUpdatingProperty =
            DependencyProperty.RegisterAttached(Constants.DependencyProperty.RadPasswordBox.Behavior.IsUpdating, typeof(bool), typeof(RadPasswordBoxBehavior));

        public static void SetAttach(DependencyObject dependencyObject, bool value)
        {
            dependencyObject.SetValue(AttachProperty, value);
        }

        public static bool GetAttach(DependencyObject dependencyObject)
        {
            return (bool)dependencyObject.GetValue(AttachProperty);
        }

        public static string GetPassword(DependencyObject dependencyObject)
        {
            return (string)dependencyObject.GetValue(PasswordProperty);
        }

        public static void SetPassword(DependencyObject dependencyObject, string value)
        {
            dependencyObject.SetValue(PasswordProperty, value);
        }

        private static bool GetIsUpdating(DependencyObject dependencyObject)
        {
            return (bool)dependencyObject.GetValue(IsUpdatingProperty);
        }

        private static void SetIsUpdating(DependencyObject dependencyObject, bool value)
        {
            dependencyObject.SetValue(IsUpdatingProperty, value);
        }

        private static void OnPasswordPropertyChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            // Targets other than RadPasswordBox are ignored, so the attached property then just
            // stores the value.
            if (!(sender is RadPasswordBox passwordBox))
                return;

            // Removing before re-adding keeps the write below from raising PasswordChanged into
            // this behavior. It also leaves exactly one subscription, even if Attach already added
            // one. Setting Password alone therefore subscribes the handler too.
            passwordBox.PasswordChanged -= PasswordChanged;

            // Skipped when the change came from PasswordChanged, so the box's own value is not
            // written back into it.
            if (!GetIsUpdating(passwordBox))
            {
                passwordBox.Password = (string)e.NewValue;
            }

            passwordBox.PasswordChanged += PasswordChanged;
        }

        private static void Attach(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            if (!(sender is RadPasswordBox passwordBox))
                return;

            // Old true removes the handler and new true adds it, so switching True then False
            // leaves no subscription.
            if ((bool)e.OldValue)
            {
                passwordBox.PasswordChanged -= PasswordChanged;
            }

            if ((bool)e.NewValue)
            {
                passwordBox.PasswordChanged += PasswordChanged;
            }
        }

        private static void PasswordChanged(object sender, RoutedEventArgs e)
        {
            if (!(sender is RadPasswordBox passwordBox))
                return;

            // The flag is raised before SetPassword because the property-changed callback runs
            // synchronously inside that call and must see it set.
            SetIsUpdating(passwordBox, true);
            SetPassword(passwordBox, passwordBox.Password);
            SetIsUpdating(passwordBox, false);
        }
    }
}
