/*
 * Gathers several bound values into one object array for a single target, and on the way back
 * splits any enumerable into an object array, one entry per item; a value that is not enumerable
 * gives null.
 */
using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using System.Windows.Data;

namespace Qualelio.Client.BimLib.User.Wpf.Converters
{
    public class MultiParameterConverter : IMultiValueConverter //input values and output object array
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            return values.ToArray();
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            var enumerable = value as IEnumerable;
            return enumerable?.Cast<object>().ToArray();
        }  

    }
}
