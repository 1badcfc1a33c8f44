/*
 * WPF binding converter that turns any boolean-convertible value into Visibility: true gives
 * Visible, false gives Collapsed, and IsReversed swaps the two.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace Velvator.Shared
{
    public sealed class BooleanToVisibilityConverter : IValueConverter
    {
        public bool IsReversed { get; set; }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A null value becomes false and strings such as "True" are parsed; with IsReversed
            // set, a true value ends up Collapsed.
            bool visible = System.Convert.ToBoolean(value, CultureInfo.InvariantCulture);
            if (IsReversed)
                visible = !visible;

            return visible ? System.Windows.Visibility.Visible : System.Windows.Visibility.Collapsed;

        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
