/*
 * One-way binding converter that shows a list of strings as one string, putting Prefix before each
 * item and Separator between items.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Xamarin.Forms;

namespace NormeZo.Forms.Extras.Converters
{
    public class StringListToSeparatedStringConverter : IValueConverter
    {
        /// <summary>
        /// Both default to empty, so without setup the items are simply concatenated.
        /// </summary>
        public string Separator { get; set; } = "";

        public string Prefix { get; set; } = "";

        public StringListToSeparatedStringConverter()
        {
        }

        public StringListToSeparatedStringConverter(string separator)
        {
            this.Separator = separator;
        }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (targetType != typeof(string))
            {
                throw new InvalidOperationException("The target must be a string");
            }

            if (value == null)
            {
                return System.String.Empty;
            }

            // Only IList<string> is accepted; a sequence that is not a list is rejected.
            if (!(value is IList<string>))
            {
                throw new InvalidOperationException("The value must be a IList<string>");
            }

            var list = (IList<string>)value;

            // Example: ["a", "b"] with Prefix "#" and Separator ", " gives "#a, #b". An empty list
            // gives an empty string.
            list = list.Select(arg => Prefix + arg).ToList();

            return list == null || list.Count == 0 ? System.String.Empty : System.String.Join(Separator, list);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
