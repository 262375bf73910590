/*
 * One-way emptiness test for a bound value.
 */
using System;
using System.Collections;
using System.Globalization;
using Xamarin.Forms;

namespace NormeZo.Commons.Converters
{
    /// <summary>
    /// True for a null or empty list.
    /// </summary>
    public class ListIsEmptyToBoolConverter : IValueConverter
    {
        /// <summary>
        /// Only the first item is read. A value that is not IEnumerable, such as an int, counts as
        /// empty, and an empty string counts as empty.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
            => !((value as IEnumerable)?.GetEnumerator().MoveNext() ?? false);

        /// <summary>
        /// Leaves the source unchanged.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
            => Binding.DoNothing;
    }
}
