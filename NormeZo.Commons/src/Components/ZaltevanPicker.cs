/*
 * Adds border colour, width and radius to the Xamarin.Forms Picker as bindable properties. Each
 * CLR property only reads or writes its BindableProperty, so a value set in XAML, by a binding or
 * style, or in code is the same stored value.
 */
using Xamarin.Forms;

namespace NormeZo.Commons.Components
{
    /// <summary>
    /// Picker drawn with a border of BorderWidth and BorderColor, rounded by BorderRadius.
    /// </summary>
    public class ZaltevanPicker : Picker
    {
        /// <summary>
        /// Color.Default until set.
        /// </summary>
        public static readonly BindableProperty BorderColorProperty =
            BindableProperty.Create(nameof(BorderColor), typeof(Color), typeof(ZaltevanPicker), Color.Default);

        /// <summary>
        /// 0 until set; the value is stored as given, with no range check.
        /// </summary>
        public static readonly BindableProperty BorderWidthProperty =
            BindableProperty.Create(nameof(BorderWidth), typeof(double), typeof(ZaltevanPicker), 0d);

        /// <summary>
        /// 0 until set, and stored as given like BorderWidth.
        /// </summary>
        public static readonly BindableProperty BorderRadiusProperty =
            BindableProperty.Create(nameof(BorderRadius), typeof(double), typeof(ZaltevanPicker), 0d);

        public Color BorderColor
        {
            get => (Color)GetValue(BorderColorProperty);
            set => SetValue(BorderColorProperty, value);
        }

        public double BorderWidth
        {
            get => (double)GetValue(BorderWidthProperty);
            set => SetValue(BorderWidthProperty, value);
        }

        public double BorderRadius
        {
            get => (double)GetValue(BorderRadiusProperty);
            set => SetValue(BorderRadiusProperty, value);
        }
    }
}
