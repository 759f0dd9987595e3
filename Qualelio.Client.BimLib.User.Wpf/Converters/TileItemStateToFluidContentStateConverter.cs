/*
 * Translates between the three Telerik TileView item states and the three FluidContentControl
 * states so that either can be bound to the other in both directions: Minimized pairs with Small,
 * Restored with Normal and Maximized with Large.
 */
using System;
using System.Windows.Data;
using Telerik.Windows.Controls;

namespace Qualelio.Client.BimLib.User.Wpf.Converters
{
    /// <summary>
    /// Конвертирует значения TileViewItemState (свойство элемента TileView) в соответствующие значения FluidContentControlState (свойство FluidContentControl)
    /// </summary>
    public class TileItemStateToFluidContentStateConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // A null state is treated as the middle size rather than as an error.
            if (value == null)
                return FluidContentControlState.Normal;

            // Unboxing cast: a non-null value that is not a TileViewItemState throws
            // InvalidCastException.
            var state = (TileViewItemState) value;
            switch (state)
            {
                case TileViewItemState.Minimized:
                {
                    return FluidContentControlState.Small;
                }
                case TileViewItemState.Restored:
                {
                    return FluidContentControlState.Normal;
                }
                case TileViewItemState.Maximized:
                {
                    return FluidContentControlState.Large;
                }
                default:
                    // Any other enum value falls back to Normal, matching the null case.
                    return FluidContentControlState.Normal;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Mirrors Convert: Large converts back to Maximized, while null or an unlisted state
            // yields Restored.
            if (value == null)
                return TileViewItemState.Restored;

            // The same unboxing rule applies here: the value must be a FluidContentControlState.
            var state = (FluidContentControlState)value;
            switch (state)
            {
                case FluidContentControlState.Small:
                {
                    return TileViewItemState.Minimized;
                }
                case FluidContentControlState.Normal:
                {
                    return TileViewItemState.Restored;
                }
                case FluidContentControlState.Large:
                {
                    return TileViewItemState.Maximized;
                }
                default:
                    return TileViewItemState.Restored;
            }
        }
    }
}
