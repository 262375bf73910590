/*
 * Turns one text into a FormattedString of styled spans. The text is either a string[] or the
 * string form of any other value, split on SpanSeparator. The i-th piece takes the i-th entry of
 * SpanFormats, wrapping around when there are more pieces than formats. Each span copies only the
 * settings its format moves away from their defaults, and a tap command becomes a
 * TapGestureRecognizer on that span. Conversion runs one way only.
 */
using System;
using System.Collections.Generic;
using System.Windows.Input;
using Xamarin.Forms;

namespace NormeZo.Forms.Extras.Converters
{
    public class FormatLabelConverter : IValueConverter
    {
        public const string DEFAULT_SPAN_SEPARATOR = "§";

        public FormatLabelConverter()
        {
            SpanFormats = new List<IFormattedLabelSpan>();
            SpanSeparator = DEFAULT_SPAN_SEPARATOR;
        }

        public string SpanSeparator { get; set; }

        /// <summary>
        /// Must hold at least one entry whenever the value is non-null, because the format index is
        /// taken modulo its count.
        /// </summary>
        public IList<IFormattedLabelSpan> SpanFormats { get; set; }

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            var formats = ParseText(value);
            var result = new FormattedString();
            for (var index = 0; index < formats.Length; index++)
            {
                // Example: "a§b§c" with two formats gives "a" with format 0, "b" with format 1 and
                // "c" with format 0 again.
                var format = SpanFormats[index % SpanFormats.Count];
                var formatItem = formats[index];
                var span = new Span
                {
                    Text = formatItem,
                };

                // Settings left at their defaults are skipped so they don't overwrite what Style
                // supplies. FontSize counts as set only when it is positive.
                if (format.Style != null)
                {
                    span.Style = format.Style;
                }

                if (format.FontAttributes != FontAttributes.None)
                {
                    span.FontAttributes = format.FontAttributes;
                }

                if (format.FontFamily != null)
                {
                    span.FontFamily = format.FontFamily;
                }

                if (format.FontSize > 0)
                {
                    span.FontSize = format.FontSize;
                }

                if (format.BackgroundColor != Color.Default)
                {
                    span.BackgroundColor = format.BackgroundColor;
                }

                if (format.ForegroundColor != Color.Default)
                {
                    span.ForegroundColor = format.ForegroundColor;
                }

                if (format.TextDecorations != TextDecorations.None)
                {
                    span.TextDecorations = format.TextDecorations;
                }

                if (format.TapCommand != null)
                {
                    span.GestureRecognizers.Add(new TapGestureRecognizer { Command = format.TapCommand });
                }

                result.Spans.Add(span);
            }

            return result;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        private string[] ParseText(object value)
        {
            if (value == null)
            {
                // Null produces no spans, so the result is an empty FormattedString.
                return new string[0];
            }

            string[] arrayValue;

            if (value is string[])
            {
                arrayValue = (string[])value;
            }
            else
            {
                var stringValue = value as string ?? value.ToString();
                // StringSplitOptions.None keeps empty pieces, so "a§§b" gets an empty middle span
                // and "" gets one empty span.
                arrayValue = stringValue.Split(new[] { SpanSeparator }, StringSplitOptions.None);
            }

            return arrayValue;
        }
    }

    /// <summary>
    /// Plain holder for one span's settings; any property left at None, null or 0 is skipped by the
    /// converter.
    /// </summary>
    public class FormattedLabelSpan : IFormattedLabelSpan
    {
        public Style Style { get; set; }

        public FontAttributes FontAttributes { get; set; }

        public string FontFamily { get; set; }

        public double FontSize { get; set; }

        public Color ForegroundColor { get; set; }

        public Color BackgroundColor { get; set; }

        public TextDecorations TextDecorations { get; set; }

        public ICommand TapCommand { get; set; }
    }
}
