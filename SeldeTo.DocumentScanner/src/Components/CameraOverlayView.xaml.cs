/*
 * Shows a label and a spinner over a camera view, and picks the label text from a mode value. Each
 * of three modes shows the overlay with its own bindable text, and any other mode hides it and
 * clears the text. Font family, attributes, size and color are bindable, and property-changed
 * callbacks copy them onto the label, with color also going to the spinner. InitializeComponent
 * must run before anything touches OverlayLabel, OverlayContent or OverlaySpinner. Whether the
 * overlay is exposed to accessibility follows from the label text.
 */
using NormeZo.DI;
using NormeZo.Commons;
using NormeZo.Commons.Components;


using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace SeldeTo.DocumentScanner.Components
{
    public partial class CameraOverlayView : ContentView
    {
        public CameraOverlayView ()
        {
            InitializeComponent ();

            // Property-changed callbacks fire only when a value changes, so the defaults (mode
            // Disabled, color White) never trigger them; these two calls apply that starting state
            // by hand, which hides the overlay and colors the label and spinner white.
            UpdateOverlayLabel ();

            UpdateOverlayTextColor (OverlayTextColor);
        }

        #region Propriétés "Bindable"

        /// <summary>
        /// The default Disabled falls into the switch's default branch in UpdateOverlayLabel, so
        /// the overlay starts hidden.
        /// </summary>
        public static readonly BindableProperty OverlayModeProperty =
            BindableProperty.Create (nameof (OverlayMode), typeof (CameraOverlayMode), typeof (CameraOverlayView), CameraOverlayMode.Disabled, BindingMode.OneWay, propertyChanged: (bindable, oldValue, newValue) =>
            {
                (bindable as CameraOverlayView).UpdateOverlayLabel ();
            });

        public CameraOverlayMode OverlayMode
        {
            get => (CameraOverlayMode) GetValue (OverlayModeProperty);
            set => SetValue (OverlayModeProperty, value);
        }

        public static readonly BindableProperty OverlayTextFontFamilyProperty =
            BindableProperty.Create (nameof (OverlayTextFontFamily), typeof (string), typeof (CameraOverlayView), default (string), BindingMode.OneWay, propertyChanged: (bindable, oldValue, newValue) =>
            {
                (bindable as CameraOverlayView).OverlayLabel.FontFamily = (string) newValue;
            });

        public static readonly BindableProperty OverlayTextFontAttributesProperty =
            BindableProperty.Create (nameof (OverlayTextFontAttributes), typeof (FontAttributes), typeof (CameraOptionsView), default (FontAttributes), BindingMode.OneWay, propertyChanged: (bindable, oldValue, newValue) =>
            {
                (bindable as CameraOverlayView).OverlayLabel.FontAttributes = (FontAttributes) newValue;
            });

        public FontAttributes OverlayTextFontAttributes
        {
            get => (FontAttributes) GetValue (OverlayTextFontAttributesProperty);
            set => SetValue (OverlayTextFontAttributesProperty, value);
        }

        public string OverlayTextFontFamily
        {
            get => (string) GetValue (OverlayTextFontFamilyProperty);
            set => SetValue (OverlayTextFontFamilyProperty, value);
        }

        /// <summary>
        /// The constructor does not apply this default of 12, so the label keeps the size its
        /// markup gives it until this property is set.
        /// </summary>
        public static readonly BindableProperty OverlayTextFontSizeProperty =
            BindableProperty.Create (nameof (OverlayTextFontSize), typeof (double), typeof (CameraOverlayView), 12d, BindingMode.OneWay, propertyChanged: (bindable, oldValue, newValue) =>
            {
                (bindable as CameraOverlayView).OverlayLabel.FontSize =  (double) newValue;
            });

        public double OverlayTextFontSize
        {
            get => (double) GetValue (OverlayTextFontSizeProperty);
            set => SetValue (OverlayTextFontSizeProperty, value);
        }

        public static readonly BindableProperty OverlayTextColorProperty =
            BindableProperty.Create (nameof (OverlayTextColor), typeof (Color), typeof (CameraOverlayView), Color.White, BindingMode.OneWay, propertyChanged: (bindable, oldValue, newValue) =>
            {
                (bindable as CameraOverlayView).UpdateOverlayTextColor ((Color) newValue);
            });

        public Color OverlayTextColor
        {
            get => (Color) GetValue (OverlayTextColorProperty);
            set => SetValue (OverlayTextColorProperty, value);
        }

        /// <summary>
        /// Changing any of the three mode texts re-runs UpdateOverlayLabel, which rewrites the
        /// label from the current mode's text even when the changed text belongs to another mode.
        /// </summary>
        public static readonly BindableProperty OverlayCaptureTextProperty =
            BindableProperty.Create (nameof (OverlayCaptureText), typeof (string), typeof (CameraOverlayView), default (string), BindingMode.OneWay, propertyChanged: (bindable, oldValue, newValue) =>
            {
                (bindable as CameraOverlayView).UpdateOverlayLabel ();
            });

        public string OverlayCaptureText
        {
            get => (string) GetValue (OverlayCaptureTextProperty);
            set => SetValue (OverlayCaptureTextProperty, value);
        }

        public static readonly BindableProperty OverlayResearchTextProperty =
            BindableProperty.Create (nameof (OverlayResearchText), typeof (string), typeof (CameraOverlayView), default (string), BindingMode.OneWay, propertyChanged: (bindable, oldValue, newValue) =>
            {
                (bindable as CameraOverlayView).UpdateOverlayLabel ();
            });

        public string OverlayResearchText
        {
            get => (string) GetValue (OverlayResearchTextProperty);
            set => SetValue (OverlayResearchTextProperty, value);
        }

        public static readonly BindableProperty OverlayStabilizeTextProperty =
            BindableProperty.Create (nameof (OverlayStabilizeText), typeof (string), typeof (CameraOverlayView), default (string), BindingMode.OneWay, propertyChanged: (bindable, oldValue, newValue) =>
            {
                (bindable as CameraOverlayView).UpdateOverlayLabel ();
            });

        public string OverlayStabilizeText
        {
            get => (string) GetValue (OverlayStabilizeTextProperty);
            set => SetValue (OverlayStabilizeTextProperty, value);
        }

        #endregion

        /// <summary>
        /// Reads OverlayMode and the matching text property on every call, so it gives the same
        /// result whichever property change triggered it. For example, with mode Search the overlay
        /// is shown and the label takes OverlayResearchText.
        /// </summary>
        private void UpdateOverlayLabel ()
        {
            switch (OverlayMode)
            {
                case CameraOverlayMode.Capture:

                    OverlayContent.IsVisible = true;

                    OverlayLabel.Text = OverlayCaptureText;

                    break;

                case CameraOverlayMode.Search:

                    OverlayContent.IsVisible = true;

                    OverlayLabel.Text = OverlayResearchText;

                    break;

                case CameraOverlayMode.Stabilize:

                    OverlayContent.IsVisible = true;

                    OverlayLabel.Text = OverlayStabilizeText;

                    break;

                // Covers Disabled and any other mode value.
                default:

                    OverlayContent.IsVisible = false;

                    OverlayLabel.Text = default (string);

                    break;
            }

            // The overlay can be visible and still stay out of the accessibility tree. For
            // example, in Capture mode with OverlayCaptureText null or only spaces, the overlay is
            // shown but screen readers skip it.
            OverlayContent.IsInAccessibleTree = !string.IsNullOrWhiteSpace (OverlayLabel.Text);
            // Screen readers announce the same text the label displays. When the overlay is
            // hidden, this is the cleared default.
            OverlayContent.AccessibilityName = OverlayLabel.Text;
        }

        /// <summary>
        /// The label and the spinner always share one color, so setting OverlayTextColor recolors
        /// both together.
        /// </summary>
        private void UpdateOverlayTextColor (Color textColor)
        {
            OverlayLabel.TextColor = textColor;

            OverlaySpinner.Color = textColor;
        }
    }
}
