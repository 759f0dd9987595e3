/*
 * Names and default values for a filter button's dependency properties. Every name comes from
 * nameof, so renaming a constant also renames the property string that is registered with it.
 */
using System;

namespace Qualelio.Client.BimLib.User.Wpf.Constants.DependencyProperty
{
    internal static class FilterButton
    {
        public const string SelectedItemDisplayMemberPath = nameof(SelectedItemDisplayMemberPath);
        public const string FilterIsEmpty = nameof(FilterIsEmpty);
        public const string Text = nameof(Text);
        public const string FilterContent = nameof(FilterContent);
        public const string FilterContentTemplate = nameof(FilterContentTemplate);
        public const string DisplayText = nameof(DisplayText);

        /// <summary>
        /// Pairs the property name with its default value, so both can be read from one place.
        /// </summary>
        internal static class MaxPopupHeight
        {
            public const string Name = nameof(MaxPopupHeight);
            /// <summary>
            /// Positive infinity places no upper limit on popup height until a finite maximum is
            /// set.
            /// </summary>
            public const double DefaultValue = Double.PositiveInfinity;
        }

        internal static class MaxPopupWidth
        {
            public const string Name = nameof(MaxPopupWidth);
            /// <summary>
            /// Positive infinity likewise places no upper limit on popup width.
            /// </summary>
            public const double DefaultValue = Double.PositiveInfinity;
        }
    }
}
