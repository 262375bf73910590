using System;
using System.Globalization;
using Xamarin.Forms;

namespace prinevio.Sources.Pages.Converters
{
    /// <summary>
    /// A zero-based index to the row number shown to the user, which starts at 1.
    /// </summary>
    public class IndexToRowNumberConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return System.Convert.ToInt32(value) + 1;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return System.Convert.ToInt32(value) - 1;
        }
    }
}
