/*
 * Maps a bool to an opacity: true gives a fully opaque 1.0 and false a dimmed 0.3, while a null or
 * non-bool value makes the cast in GetOpacity throw.
 */
using System;
using System.Globalization;
using Xamarin.Forms;

namespace prinevio.Sources.Pages.Upload.ContextSelection.Converters
{
    public class BoolToOpacityConverter : IValueConverter
    {
        public BoolToOpacityConverter() {}

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) => GetOpacity (value, targetType);

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => GetOpacity (value, targetType);

        static double GetOpacity(object value, Type targetType) => (bool)value ? 1.0 : 0.3;
    }
}
