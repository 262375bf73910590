/*
 * One-way converter from a number to a bool.
 */
using System;
using System.Globalization;
using Xamarin.Forms;

namespace NormeZo.Commons.Converters
{
    /// <summary>
    /// True for a non-zero number.
    /// </summary>
    public class IntToBoolConverter : IValueConverter
    {
        /// <summary>
        /// Convert.ToInt32 returns 0 for null and rounds fractions, so null and 0.4 give false,
        /// while "5" gives true.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
            => System.Convert.ToInt32(value, CultureInfo.InvariantCulture) != 0;

        /// <summary>
        /// Throws, so a TwoWay binding fails on write-back.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
            => throw new NotSupportedException();
    }
}
