/*
 * Turns a boolean binding value into its negation in both directions, so Convert and ConvertBack
 * share one rule and a round trip gives the original value back.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using Qualelio.Client.BimLib.Common.Wpf.Utils;

namespace Qualelio.Client.BimLib.User.Wpf.Converters
{
    public class BoolToOppositeBoolConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return ConvertInternal(value, targetType);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return ConvertInternal(value, targetType);
        }

        private static object ConvertInternal(object value, Type targetType)
        {
            bool oppositeValue;
            // Only a bool value with a bool or nullable bool target is accepted; any other value
            // or target type throws ArgumentException instead of passing through.
            if (value is bool)
            {
                if (targetType == typeof(bool) || targetType == typeof(bool?))
                    oppositeValue = !(bool)value;
                else
                    throw new ArgumentException(string.Empty, "targetType");
            }
            else
                throw new ArgumentException(string.Empty, "value");


            return BooleanBoxHelper.BoolBox(oppositeValue);
        }
    }
}
