/*
 * Trims the XAML string and parses it as an unsigned integer with invariant culture, so " 250 "
 * gives 250. Input such as "-5", "1.5", an empty string or null throws an
 * InvalidOperationException that shows the input.
 */
using System;
using System.Globalization;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace prinevio.Sources.Pages.Component.PopupPages.Animations.Converters
{
    /// <summary>
    /// Lets XAML set an animation duration (milliseconds) from a string.
    /// </summary>
    [TypeConversion(typeof(uint))]
    public class UIntTypeConverter : TypeConverter
    {
        public override object ConvertFromInvariantString(string value)
        {
            if (uint.TryParse(value?.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out var result))
            {
                return result;
            }

            throw new InvalidOperationException($"Cannot convert \"{value}\" into {typeof(uint)}");
        }
    }
}
