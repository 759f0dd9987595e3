/*
 * Maps a bound integer to a bool for one-way bindings, where any nonzero int, negative ones
 * included, gives true.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace Qualelio.Client.BimLib.User.Wpf.Converters
{
    public class IntegerToBoolConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Null or non-int values count as 0 and give false.
            return ((value as int?) ?? 0) != 0;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A binding that tries to write back to its source throws here.
            throw new NotSupportedException();
        }
    }
}
