/*
 * Binding converter that fills the format text given at construction with the bound value, through
 * ParameterizedStringFormater. A non-string collection is spread into separate format arguments.
 * Any other value, strings included, is passed as a single argument.
 */
using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using NormeZo.Utils.Formaters;
using Xamarin.Forms;

namespace NormeZo.Forms.Extras.Converters
{
    public class StringFormatConverter : IValueConverter
    {
        private string Text { get; set; }

        public StringFormatConverter(string text)
        {
            Text = text;
        }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (targetType != typeof(string))
            {
                throw new InvalidOperationException("The target must be a string");
            }

            if (value == null)
            {
                // With nothing to insert, the text is returned as it stands.
                return Text;
            }

            var arr = value as IEnumerable;
            // A string is an IEnumerable of char, so it is excluded here. A list {1, 2} becomes
            // the two arguments 1 and 2.
            if (arr != null && !(value is string))
            {
                var formatParameters = arr.Cast<object>().ToArray();
                return ParameterizedStringFormater.Format(Text, formatParameters);
            }

            return ParameterizedStringFormater.Format(Text, value);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
