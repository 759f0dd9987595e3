/*
 * Maps a nullable boolean to a UI Automation ToggleState and back: true is On, false is Off, and
 * null stands for Indeterminate in both directions.
 */
using System;
using System.Globalization;
using System.Windows.Automation;
using System.Windows.Data;

namespace Qualelio.Client.BimLib.User.Wpf.Converters
{
    public class CheckStateConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter,
                              CultureInfo culture)
        {
            // The cast accepts null or a boxed bool; any other non-null value makes it throw
            // InvalidCastException.
            var obj = (bool?)value;
            if (obj != null)
            {
                switch ((bool)obj)
                {
                    case true:
                        {
                            return ToggleState.On;
                        }
                    case false:
                        {
                            return ToggleState.Off;
                        }
                }
            }
            return ToggleState.Indeterminate;
        }

        public object ConvertBack(object value, Type targetType,
                                  object parameter, CultureInfo culture)
        {
            // The as-cast gives null for any value that is not a ToggleState, which then falls
            // through to the null result below.
            var obj = value as ToggleState?;
            if (obj != null)
            {
                switch ((ToggleState)obj)
                {
                    case ToggleState.Indeterminate:
                        {
                            return null;
                        }
                    case ToggleState.Off:
                        {
                            return false;
                        }
                    case ToggleState.On:
                        {
                            return true;
                        }
                }
            }
            // Also reached for a ToggleState number outside the three named values.
            return null;
        }
    }
}
