/*
 * Maps a bool to an opacity: true gives 1 and false gives 0.3, so a control is dimmed rather than
 * hidden. ConvertBack runs the same mapping, so it also returns an opacity.
 */
using System;
using System.Globalization;
using Xamarin.Forms;

namespace prinevio.Sources.Pages.Upload.DocumentTypeSelection.Converters
{
    public class BoolToOpacityConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return GetOpacity(value);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return GetOpacity(value);
        }

        private static double GetOpacity(object value)
        {
            // The cast throws on null or on any non-bool value, so the binding must supply a bool.
            var isVisible = (bool)value;

            if (!isVisible)
            {
                return 0.3;
            }

            return 1;
        }
    }
}
