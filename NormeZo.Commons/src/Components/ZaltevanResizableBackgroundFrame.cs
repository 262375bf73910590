/*
 * Adds a background image and its cap insets to a ContentView as bindable properties. Each CLR
 * property only reads or writes its BindableProperty, so XAML, bindings and code share one stored
 * value.
 */
using Xamarin.Forms;

namespace NormeZo.Commons.Components
{
    /// <summary>
    /// ContentView drawn over an image stretched to its size, whose BackgroundSourceCapInsets
    /// borders are kept unstretched (like a nine-patch).
    /// </summary>
    public class ZaltevanResizableBackgroundFrame : ContentView
    {
        /// <summary>
        /// No default value, so the source is null until set.
        /// </summary>
        public static readonly BindableProperty BackgroundSourceProperty =
            BindableProperty.Create(nameof(BackgroundSource), typeof(ImageSource), typeof(ZaltevanResizableBackgroundFrame));

        /// <summary>
        /// Defaults to a zero Thickness on all four sides.
        /// </summary>
        public static readonly BindableProperty BackgroundSourceCapInsetsProperty =
            BindableProperty.Create(nameof(BackgroundSourceCapInsets), typeof(Thickness), typeof(ZaltevanResizableBackgroundFrame), default(Thickness));

        public ImageSource BackgroundSource
        {
            get => (ImageSource)GetValue(BackgroundSourceProperty);
            set => SetValue(BackgroundSourceProperty, value);
        }

        public Thickness BackgroundSourceCapInsets
        {
            get => (Thickness)GetValue(BackgroundSourceCapInsetsProperty);
            set => SetValue(BackgroundSourceCapInsetsProperty, value);
        }
    }
}
