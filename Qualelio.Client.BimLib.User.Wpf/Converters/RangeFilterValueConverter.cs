using System;
using System.Globalization;
using System.Windows.Data;

namespace Qualelio.Client.BimLib.User.Wpf.Converters
{
    public class RangeFilterValueConverter : IValueConverter
    {
        /// <summary>
        /// A non-null value that is not a boxed decimal makes the cast throw.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null)
                return String.Empty;

            return ((decimal) value).ToString(CultureInfo.CurrentCulture);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Input is trimmed first, so whitespace-only text clears the bound value to null.
            string stringValue = value == null ? null : value.ToString().Trim();

            if (String.IsNullOrEmpty(stringValue))
                return null;

            decimal decimalValue;
            // The current culture is tried first, without group separators, and invariant culture
            // second. For example, "1.5" under a culture using a decimal comma still parses as 1.5
            // through the second attempt.
            if (Decimal.TryParse(stringValue, NumberStyles.Number & ~NumberStyles.AllowThousands, CultureInfo.CurrentCulture, out decimalValue))
                return decimalValue;
                
            if (Decimal.TryParse(stringValue, NumberStyles.Number, CultureInfo.InvariantCulture, out decimalValue))
                return decimalValue;

            // Unparseable text gives null rather than an error.
            return null;
        }
    }
}
