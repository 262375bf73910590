/*
 * Binding converter that negates a boolean in both directions, so ConvertBack undoes Convert and a
 * two-way binding stays consistent.
 */
using System;
using System.Globalization;
using Xamarin.Forms;

namespace NormeZo.Forms.Extras.Converters
{
    public class BoolToOppositeBoolConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return GetOppositeValue(value, targetType);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return GetOppositeValue(value, targetType);
        }

        private static bool GetOppositeValue(object value, Type targetType)
        {
            // The target type must be exactly bool, so bool? is rejected as well; a null value
            // throws when it is unboxed.
            if (targetType != typeof(bool))
            {
                throw new InvalidOperationException("The target must be a boolean");
            }

            return !(bool)value;
        }
    }
}
