using System;
using System.Globalization;
using Xamarin.Forms;

namespace NormeZo.Commons.Converters
{
    /// <summary>
    /// True for a list with at least one item; the opposite of ListIsEmptyToBoolConverter.
    /// </summary>
    public class ListIsNotEmptyToBoolConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
            => !(bool)new ListIsEmptyToBoolConverter().Convert(value, targetType, parameter, culture);

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
            => Binding.DoNothing;
    }
}
