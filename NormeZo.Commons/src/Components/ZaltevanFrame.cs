using Xamarin.Forms;

namespace NormeZo.Commons.Components
{
    /// <summary>
    /// Frame with a border of BorderWidth, rounded by BorderRadius.
    /// </summary>
    public class ZaltevanFrame : Frame
    {
        /// <summary>
        /// Defaults to 0; the frame itself never reads this value or BorderRadius, it only stores
        /// them.
        /// </summary>
        public static readonly BindableProperty BorderWidthProperty =
            BindableProperty.Create(nameof(BorderWidth), typeof(double), typeof(ZaltevanFrame), 0d);

        /// <summary>
        /// Corner radius, 0 by default.
        /// </summary>
        public static readonly BindableProperty BorderRadiusProperty =
            BindableProperty.Create(nameof(BorderRadius), typeof(double), typeof(ZaltevanFrame), 0d);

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
