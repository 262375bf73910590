using System;
using System.Globalization;
using System.Linq;
using NormeZo.Commons.Utils;
using Xamarin.Forms;

namespace SeldeTo.Core.Localization
{
    /// <summary>
    /// Convert object into string, format text value with object value
    /// </summary>
    internal class StringFormatConverter : IValueConverter
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public StringFormatConverter(string text)
        {
            Text = text;
        }

        /// <summary>
        /// Text to convert
        /// </summary>
        /// <remarks>
        /// Must be String.Format compatible.
        /// For exemple : "My place : {0}, {1}"
        /// The formatter will replace {0} and {1} by the associated elements in the object array.
        /// If we have "place" : {"East head quarter", "Here!"}, the result string will be "My place : East head quarter, Here!"
        /// </remarks>
        private string Text { get; set; }

        /// <summary>
        /// Only string targets are supported. A null value returns the raw text unformatted.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (targetType != typeof(string))
            {
                throw new InvalidOperationException("The target must be a string");
            }

            if (value == null)
            {
                return Text;
            }

            // Any IEnumerable other than a string is spread into the format arguments; a string value
            // is passed whole as {0}.
            var tz = value is string ? null : value as System.Collections.IEnumerable;
            if (tz != null)
            {
                return ZaltevanStringFormater.Format(Text, tz.Cast<object>().ToArray());
            }

            return ZaltevanStringFormater.Format(Text, new object[] { value });
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
