/*
 * Defines the shared Xamarin.Forms styles for the PIN keypad: the content column, the keypad
 * container and rows, the round numeric and OK buttons, the filled and empty dots, the title,
 * warning and error labels, and the backspace image. Sizes and spacings come from
 * PinCodeKeypadConstants, so a display shorter than 1136 pixels gets the tighter values. Colours
 * come from UIConstants or hex literals. Several styles extend another through BasedOn and set
 * only what differs. Static initializers run in textual order, so each base style must stay above
 * the styles that name it; otherwise BasedOn would receive null and lose the inherited setters.
 */
using prinevio.Sources.Pages.Constants;
using NormeZo.Commons.Components;
using Xamarin.Forms;

namespace prinevio.Sources.Pages.Auth.PinCode.Components.Constants
{
    public static class PinCodeKeypadStyles
    {
        /// <summary>
        /// This is the column holding the keypad content. A WidthRequest of 291, minus 14 of
        /// padding on each side, leaves 263 for children. Spacing between them is 9 on small
        /// displays and 15 otherwise. CenterAndExpand centres the fixed-width column in whatever
        /// width its parent offers.
        /// </summary>
        public static readonly Style CONTENT = new Style(typeof(StackLayout))
        {
            Setters =
            {
                new Setter() { Property = StackLayout.BackgroundColorProperty, Value = Color.Transparent },
                new Setter() { Property = StackLayout.HorizontalOptionsProperty, Value = LayoutOptions.CenterAndExpand },
                new Setter() { Property = StackLayout.VerticalOptionsProperty, Value = LayoutOptions.Start },
                new Setter() { Property = StackLayout.SpacingProperty, Value = PinCodeKeypadConstants.CONTENT_LAYOUT_SPACING },
                new Setter() { Property = StackLayout.MarginProperty, Value = new Thickness(0) },
                new Setter() { Property = StackLayout.PaddingProperty, Value = new Thickness(14, 0) },
                new Setter() { Property = StackLayout.WidthRequestProperty, Value = PinCodeKeypadConstants.CONTENT_LAYOUT_MAX_WIDTH }
            }
        };

        /// <summary>
        /// This is the square base for keypad items: 72 by 72 on small displays, 74 by 74
        /// otherwise. It targets View, so both the BasicButton and the ZaltevanNativeButton styles
        /// can name it in BasedOn. Changing the size here resizes both kinds of key.
        /// </summary>
        public static readonly Style KEYPAD_ITEM_VIEW = new Style(typeof(Xamarin.Forms.View))
        {
            Setters =
            {
                new Setter() { Property = Xamarin.Forms.View.BackgroundColorProperty, Value = Color.Transparent },
                new Setter() { Property = Xamarin.Forms.View.HeightRequestProperty, Value = PinCodeKeypadConstants.KEYPAD_ITEM_SIZE },
                new Setter() { Property = Xamarin.Forms.View.WidthRequestProperty, Value = PinCodeKeypadConstants.KEYPAD_ITEM_SIZE }
            }
        };

        /// <summary>
        /// This is the outlined numeric key. BorderRadius is half the item size (36 or 37), which
        /// gives a circle on a square item. The pressed text colour matches the normal one, so a
        /// press shows only through the EBEBEB background. Padding 0 leaves the whole square for
        /// the 33-point digit.
        /// </summary>
        public static readonly Style KEYPAD_NUMERIC_BUTTON = new Style(typeof(NormeZo.UIComponents.Controls.Buttons.BasicButton))
        {
            BasedOn = PinCodeKeypadStyles.KEYPAD_ITEM_VIEW,
            Setters =
            {
                new Setter() { Property = NormeZo.UIComponents.Controls.Buttons.BasicButton.PaddingProperty, Value = 0 },
                new Setter() { Property = NormeZo.UIComponents.Controls.Buttons.BasicButton.BorderColorProperty, Value = Color.FromHex("7C7C7C") },
                new Setter() { Property = NormeZo.UIComponents.Controls.Buttons.BasicButton.BorderWidthProperty, Value = 1 },
                new Setter() { Property = NormeZo.UIComponents.Controls.Buttons.BasicButton.BorderRadiusProperty, Value = PinCodeKeypadConstants.KEYPAD_ITEM_RADIUS },
                new Setter() { Property = NormeZo.UIComponents.Controls.Buttons.BasicButton.TextColorProperty, Value = Color.FromHex("7C7C7C") },
                new Setter() { Property = NormeZo.UIComponents.Controls.Buttons.BasicButton.PressedTextColorProperty, Value = Color.FromHex("7C7C7C") },
                new Setter() { Property = NormeZo.UIComponents.Controls.Buttons.BasicButton.PressedBackgroundColorProperty, Value = Color.FromHex("EBEBEB") },
                new Setter() { Property = NormeZo.UIComponents.Controls.Buttons.BasicButton.FontFamilyProperty, Value = UIConstants.FONT_FAMILY_REGULAR },
                new Setter() { Property = NormeZo.UIComponents.Controls.Buttons.BasicButton.FontSizeProperty, Value = 33 }
            }
        };

        /// <summary>
        /// This is the vertical stack of keypad rows. Rows sit 9 apart with 2 of top padding on
        /// small displays, or 14 apart with 10 of top padding otherwise. The top-margin constant is
        /// applied as top padding, while Margin stays 0.
        /// </summary>
        public static readonly Style KEYPAD_CONTAINER = new Style(typeof(StackLayout))
        {
            Setters =
            {
                new Setter() { Property = StackLayout.HorizontalOptionsProperty, Value = LayoutOptions.CenterAndExpand },
                new Setter() { Property = StackLayout.VerticalOptionsProperty, Value = LayoutOptions.Fill },
                new Setter() { Property = StackLayout.SpacingProperty, Value = PinCodeKeypadConstants.KEYPAD_CONTAINER_SPACING },
                new Setter() { Property = StackLayout.PaddingProperty, Value = new Thickness(0, PinCodeKeypadConstants.KEYPAD_CONTAINER_TOP_MARGIN, 0, 0) },
                new Setter() { Property = StackLayout.MarginProperty, Value = new Thickness(0) }
            }
        };

        /// <summary>
        /// Fill and border are both 3F3F3F, and the dot is 14 by 14 with radius 7, so it renders as
        /// a solid circle. MinimumHeightRequest is also pinned to 14, keeping the dot's height
        /// equal to its width when the layout is tight.
        /// </summary>
        public static readonly Style FILLED_DOT = new Style(typeof(NormeZo.UIComponents.Views.ContentViews.UIContentView))
        {
            Setters =
            {
                new Setter() { Property = NormeZo.UIComponents.Views.ContentViews.UIContentView.BackgroundColorProperty, Value = Color.FromHex("3F3F3F") },
                new Setter() { Property = NormeZo.UIComponents.Views.ContentViews.UIContentView.BorderColorProperty, Value = Color.FromHex("3F3F3F") },
                new Setter() { Property = NormeZo.UIComponents.Views.ContentViews.UIContentView.BorderWidthProperty, Value = 1 },
                new Setter() { Property = NormeZo.UIComponents.Views.ContentViews.UIContentView.BorderRadiusProperty, Value = PinCodeKeypadConstants.DOT_RADIUS },
                new Setter() { Property = NormeZo.UIComponents.Views.ContentViews.UIContentView.HeightRequestProperty, Value = PinCodeKeypadConstants.DOT_SIZE },
                new Setter() { Property = NormeZo.UIComponents.Views.ContentViews.UIContentView.WidthRequestProperty, Value = PinCodeKeypadConstants.DOT_SIZE },
                new Setter() { Property = NormeZo.UIComponents.Views.ContentViews.UIContentView.MinimumHeightRequestProperty, Value = PinCodeKeypadConstants.DOT_SIZE }
            }
        };

        /// <summary>
        /// The empty dot inherits size, radius and the 3F3F3F border from FILLED_DOT and only
        /// clears the background. Because the geometry is shared, switching a view between the two
        /// styles changes its look without moving anything.
        /// </summary>
        public static readonly Style EMPTY_DOT = new Style(typeof(NormeZo.UIComponents.Views.ContentViews.UIContentView))
        {
            BasedOn = PinCodeKeypadStyles.FILLED_DOT,
            Setters =
            {
                new Setter() { Property = NormeZo.UIComponents.Views.ContentViews.UIContentView.BackgroundColorProperty, Value = Color.Transparent }
            }
        };

        /// <summary>
        /// This is a single-line, centred title in a 15-point regular font, coloured 3F3F3F on a
        /// transparent background.
        /// </summary>
        public static readonly Style TITLE_LABEL = new Style(typeof(NormeZo.UIComponents.Views.Labels.UILabel))
        {
            Setters =
            {
                new Setter() { Property = NormeZo.UIComponents.Views.Labels.UILabel.MaxLinesProperty, Value = 1 },
                new Setter() { Property = NormeZo.UIComponents.Views.Labels.UILabel.HorizontalTextAlignmentProperty, Value = TextAlignment.Center },
                new Setter() { Property = NormeZo.UIComponents.Views.Labels.UILabel.FontFamilyProperty, Value = UIConstants.FONT_FAMILY_REGULAR },
                new Setter() { Property = NormeZo.UIComponents.Views.Labels.UILabel.FontSizeProperty, Value = 15 },
                new Setter() { Property = NormeZo.UIComponents.Views.Labels.UILabel.BackgroundColorProperty, Value = Color.Transparent },
                new Setter() { Property = NormeZo.UIComponents.Views.Labels.UILabel.TextColorProperty, Value = Color.FromHex("3F3F3F") }
            }
        };

        /// <summary>
        /// Warning text is orange (F59823), centred over at most two lines with a line height of
        /// 16. A MinimumFontSize of 10 is set beneath the normal size of 13. The LineHeight setter
        /// uses the property declared on UIBaseLabel. IsInAccessibleTree is set to true so screen
        /// readers include the label.
        /// </summary>
        public static readonly Style WARNING_LABEL = new Style(typeof(NormeZo.UIComponents.Views.Labels.UILabel))
        {
            Setters =
            {
                new Setter() { Property = NormeZo.UIComponents.Views.Labels.UILabel.MaxLinesProperty, Value = 2 },
                new Setter() { Property = NormeZo.UIComponents.Views.Labels.UILabel.HorizontalTextAlignmentProperty, Value = TextAlignment.Center },
                new Setter() { Property = NormeZo.UIComponents.Views.Labels.UIBaseLabel.LineHeightProperty, Value = 16 },
                new Setter() { Property = NormeZo.UIComponents.Views.Labels.UILabel.MinimumFontSizeProperty, Value = 10 },
                new Setter() { Property = NormeZo.UIComponents.Views.Labels.UILabel.FontFamilyProperty, Value = UIConstants.FONT_FAMILY_REGULAR },
                new Setter() { Property = NormeZo.UIComponents.Views.Labels.UILabel.FontSizeProperty, Value = 13 },
                new Setter() { Property = NormeZo.UIComponents.Views.Labels.UILabel.TextColorProperty, Value = Color.FromHex("F59823") },
                new Setter() { Property = AutomationProperties.IsInAccessibleTreeProperty, Value = true }
            }
        };

        /// <summary>
        /// The error label keeps the warning label's layout, line limit and accessibility, and
        /// changes only the text colour to F26747. A view can therefore switch between warning and
        /// error by switching style.
        /// </summary>
        public static readonly Style ERROR_LABEL = new Style(typeof(NormeZo.UIComponents.Views.Labels.UILabel))
        {
            BasedOn = PinCodeKeypadStyles.WARNING_LABEL,
            Setters =
            {
                new Setter() { Property = NormeZo.UIComponents.Views.Labels.UILabel.TextColorProperty, Value = Color.FromHex("F26747") }
            }
        };

        /// <summary>
        /// This is a horizontal row of keys placed 19 apart and aligned to the start. For example,
        /// three 74-wide keys take 3 × 74 + 2 × 19 = 260, which fits inside the 263 left by
        /// CONTENT's padding; at 72 they take 254. Widening keys or gaps past that makes the row
        /// wider than the column.
        /// </summary>
        public static readonly Style KEYPAD_ROW = new Style(typeof(StackLayout))
        {
            Setters =
            {
                new Setter() { Property = StackLayout.OrientationProperty, Value = StackOrientation.Horizontal },
                new Setter() { Property = StackLayout.HorizontalOptionsProperty, Value = LayoutOptions.Start },
                new Setter() { Property = StackLayout.SpacingProperty, Value = 19 },
                new Setter() { Property = StackLayout.PaddingProperty, Value = 0 }
            }
        };

        /// <summary>
        /// The filled round confirm key takes its square size from KEYPAD_ITEM_VIEW and has radius
        /// 36 or 37, like the numeric keys. The background is set through VisualElement, while the
        /// other colours use ZaltevanNativeButtonProperties, giving separate normal, pressed and
        /// disabled states. The disabled state uses EBEBEB with 7C7C7C text, the same pair a
        /// pressed numeric key shows.
        /// </summary>
        public static readonly Style OK_BUTTON = new Style(typeof(ZaltevanNativeButton))
        {
            BasedOn = PinCodeKeypadStyles.KEYPAD_ITEM_VIEW,
            Setters =
            {
                new Setter() { Property = ZaltevanNativeButtonProperties.BorderWidthProperty, Value = 1 },
                new Setter() { Property = ZaltevanNativeButtonProperties.BorderRadiusProperty, Value = PinCodeKeypadConstants.KEYPAD_ITEM_RADIUS },
                new Setter() { Property = VisualElement.BackgroundColorProperty, Value = UIConstants.PRIMARY_GREEN_COLOR },
                new Setter() { Property = ZaltevanNativeButtonProperties.BorderColorProperty, Value = Color.Transparent },
                new Setter() { Property = ZaltevanNativeButtonProperties.NormalTextColorProperty, Value = UIConstants.PRIMARY_WHITE_COLOR },
                new Setter() { Property = ZaltevanNativeButtonProperties.PressedBackgroundColorProperty, Value = UIConstants.PRIMARY_GREEN_PRESSED_COLOR },
                new Setter() { Property = ZaltevanNativeButtonProperties.PressedBorderColorProperty, Value = Color.Transparent },
                new Setter() { Property = ZaltevanNativeButtonProperties.PressedTextColorProperty, Value = UIConstants.PRIMARY_WHITE_COLOR },
                new Setter() { Property = ZaltevanNativeButtonProperties.DisabledBackgroundColorProperty, Value = Color.FromHex("EBEBEB") },
                new Setter() { Property = ZaltevanNativeButtonProperties.DisabledBorderColorProperty, Value = Color.Transparent },
                new Setter() { Property = ZaltevanNativeButtonProperties.DisabledTextColorProperty, Value = Color.FromHex("7C7C7C") },
                new Setter() { Property = ZaltevanNativeButtonProperties.FontFamilyProperty, Value = UIConstants.FONT_FAMILY_REGULAR },
                new Setter() { Property = ZaltevanNativeButtonProperties.FontSizeProperty, Value = 20 }
            }
        };

        /// <summary>
        /// The backspace icon is 34.5 by 22 and is loaded from the named image file.
        /// </summary>
        public static readonly Style BACKSPACE_BUTTON_IMAGE = new Style(typeof(FFImageLoading.Forms.CachedImage))
        {
            Setters =
            {
                new Setter() { Property = FFImageLoading.Forms.CachedImage.SourceProperty, Value = "secret_code_cancel.png" },
                new Setter() { Property = FFImageLoading.Forms.CachedImage.WidthRequestProperty, Value = 34.5 },
                new Setter() { Property = FFImageLoading.Forms.CachedImage.HeightRequestProperty, Value = 22 }
            }
        };
        /// <summary>
        /// Only the image file differs in the disabled backspace icon. Its size matches
        /// BACKSPACE_BUTTON_IMAGE, so swapping styles does not shift the layout.
        /// </summary>
        public static readonly Style BACKSPACE_BUTTON_IMAGE_DISABLED = new Style(typeof(FFImageLoading.Forms.CachedImage))
        {
            Setters =
            {
                new Setter() { Property = FFImageLoading.Forms.CachedImage.SourceProperty, Value = "secret_code_cancel_disabled.png" },
                new Setter() { Property = FFImageLoading.Forms.CachedImage.WidthRequestProperty, Value = 34.5 },
                new Setter() { Property = FFImageLoading.Forms.CachedImage.HeightRequestProperty, Value = 22 }
            }
        };
    }
}
