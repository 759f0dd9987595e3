/*
 * Caps a TextBlock's height at a whole number of lines by setting MaxHeight to LineHeight times
 * MaxLineCount. The cap is recomputed when either property changes and when the template is
 * applied.
 */
using System.Windows;
using System.Windows.Controls;

namespace Qualelio.Client.BimLib.User.Wpf.Controls
{
    public class MultilineTextBlock : TextBlock
    {
        /// <summary>
        /// With the default of one line, a LineHeight of 20 gives a MaxHeight of 20; a MaxLineCount
        /// of 3 would give 60.
        /// </summary>
        private const int DefaultMaxLineCount = 1;

        public static readonly DependencyProperty MaxLineCountProperty =
            DependencyProperty.Register(nameof(MaxLineCount), typeof(int),
                typeof(MultilineTextBlock), new PropertyMetadata(DefaultMaxLineCount, MaxLineCountChangedCallback));

        static MultilineTextBlock()
        {
            // A later LineHeight recomputes the cap too.
            LineHeightProperty.OverrideMetadata(typeof(MultilineTextBlock),
                new FrameworkPropertyMetadata((d, e) => ((MultilineTextBlock) d).SetMaxHeight()));
        }

        private static void MaxLineCountChangedCallback(DependencyObject dependencyObject,
            DependencyPropertyChangedEventArgs dependencyPropertyChangedEventArgs)
        {
            (dependencyObject as MultilineTextBlock)?.SetMaxHeight();
        }

        public int MaxLineCount
        {
            get { return (int) GetValue(MaxLineCountProperty); }
            set { SetValue(MaxLineCountProperty, value); }
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            // This also applies the cap when neither property has changed since construction, so
            // the default line count still takes effect.
            SetMaxHeight();
        }

        private void SetMaxHeight()
        {
            // LineHeight defaults to NaN unless set; MaxHeight can't be NaN, so the height then
            // stays uncapped.
            var calcHeight = LineHeight*MaxLineCount;
            // A MaxLineCount of 0 with a set LineHeight gives a MaxHeight of 0, which hides the
            // text entirely.
            MaxHeight = double.IsNaN(calcHeight) ? double.PositiveInfinity : calcHeight;
        }
    }
}
