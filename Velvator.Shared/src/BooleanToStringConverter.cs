using System;
using System.Globalization;
using System.Windows.Data;

namespace Velvator.Shared
{
    /// <summary>
    /// Converts a Boolean value to a string.
    /// </summary>
    public sealed class BooleanToStringConverter : IValueConverter
    {
        /// <summary>
        /// Indicates if the converter should support null values
        /// </summary>
        public bool IsNullable { get; set; }

        /// <summary>
        /// Gets or sets the string to display when the value is True
        /// </summary>
        public string TrueString { get; set; }

        /// <summary>
        /// Gets or sets the string to display when the value is False
        /// </summary>
        public string FalseString { get; set; }

        /// <summary>
        /// Gets or sets the shortened version of the string to display when the value is True
        /// </summary>
        public string ShortTrueString { get; set; }

        /// <summary>
        /// Gets or sets the shortened version of the string to display when the value is False
        /// </summary>
        public string ShortFalseString { get; set; }

        /// <summary>
        /// Converts a boolean value to corresponding string.
        /// </summary>
        /// <param name="value">Boolean value to convert.</param>
        /// <param name="targetType">This parameter is not used.</param>
        /// <param name="parameter">This parameter is not used.</param>
        /// <param name="culture">This parameter is not used.</param>
        /// <returns>The string representation of the boolean.</returns>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A null value returns null only when IsNullable is set; otherwise it falls through to
            // the conversion below.
            if (value == null && this.IsNullable)
            {
                return null;
            }
            else
            {
                // Convert.ToBoolean turns null into false, so with IsNullable off a null shows
                // FalseString; non-zero numbers count as true.
                bool booleanValue = System.Convert.ToBoolean(value, CultureInfo.InvariantCulture);
                if (booleanValue)
                {
                    return TrueString;
                }
                else
                    return FalseString;
            }
        }

        /// <summary>
        /// Converts a string to it corresponding boolean value.
        /// </summary>
        /// <param name="value">String value to convert.</param>
        /// <param name="targetType">This parameter is not used.</param>
        /// <param name="parameter">This parameter is not used.</param>
        /// <param name="culture">This parameter is not used.</param>
        /// <returns>The boolean represented by the string.</returns>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Null, empty or whitespace-only input maps back to null only when IsNullable is set.
            if ((value == null || string.IsNullOrEmpty(((string)value).Trim())) && this.IsNullable)
            {
                return null;
            }
            else
            {
                string stringValue = value.ToString();
                // Matching ignores case and accepts the full or short form; true forms are tested
                // first, so they win if a string equals both.
                if (stringValue.ToUpper() == TrueString.ToUpper() || stringValue.ToUpper() == ShortTrueString?.ToUpper())
                {
                    return true;
                }
                else if (stringValue.ToUpper() == FalseString.ToUpper() || stringValue.ToUpper() == ShortFalseString?.ToUpper())
                {
                    return false;
                }
                else
                {
                    // Text matching none of the four strings reads back as false.
                    return false;
                }
            }
        }
    }
}
