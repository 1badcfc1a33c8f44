/*
 * WPF binding converter: values pass to the view unchanged and return to the source as their
 * string form.
 */
using System;
using System.Windows.Data;

namespace Velvator.Shared
{
    public class DecimalSeparatorConverter : IValueConverter
    {
        #region IValueConverter Members

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return value;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // The source receives a string whatever targetType asks for.
            string zapis = value.ToString();
            return zapis;
        }

        #endregion
    }
}
