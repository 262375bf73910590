/*
 * Adds three bindable properties to a Xamarin.Forms Button: an image Source and a requested image
 * width and height. The class only stores them through GetValue and SetValue and does no drawing
 * or layout of its own.
 */
using Xamarin.Forms;

namespace NormeZo.Commons.Components
{
    /// <summary>
    /// Button showing an image, sized by ImageWidthRequest and ImageHeightRequest.
    /// </summary>
    public class ZaltevanImageButton : Button
    {
        public static readonly BindableProperty SourceProperty =
            BindableProperty.Create(nameof(Source), typeof(ImageSource), typeof(ZaltevanImageButton));

        /// <summary>
        /// Both size requests default to -1, the same value Forms uses for an unset WidthRequest or
        /// HeightRequest.
        /// </summary>
        public static readonly BindableProperty ImageWidthRequestProperty =
            BindableProperty.Create(nameof(ImageWidthRequest), typeof(double), typeof(ZaltevanImageButton), -1d);

        public static readonly BindableProperty ImageHeightRequestProperty =
            BindableProperty.Create(nameof(ImageHeightRequest), typeof(double), typeof(ZaltevanImageButton), -1d);

        public ImageSource Source
        {
            get => (ImageSource)GetValue(SourceProperty);
            set => SetValue(SourceProperty, value);
        }

        public double ImageWidthRequest
        {
            get => (double)GetValue(ImageWidthRequestProperty);
            set => SetValue(ImageWidthRequestProperty, value);
        }

        public double ImageHeightRequest
        {
            get => (double)GetValue(ImageHeightRequestProperty);
            set => SetValue(ImageHeightRequestProperty, value);
        }
    }
}
