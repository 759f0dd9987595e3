/*
 * Picks a Visibility from whether a bound string is null or empty; conversion back is not
 * supported.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace Qualelio.Client.BimLib.User.Wpf.Converters
{
    public class StringEmptyToVisibilityConverter : IValueConverter
    {
        public bool IsInverted { get; set; }
        public Visibility InvisibleMode { get; set; } = Visibility.Collapsed;

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // With IsInverted false, a null, empty or non-string value is Visible and a non-empty
            // string gets InvisibleMode; IsInverted true swaps these.
            return (string.IsNullOrEmpty(value as string) == !IsInverted) ? Visibility.Visible : InvisibleMode;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
