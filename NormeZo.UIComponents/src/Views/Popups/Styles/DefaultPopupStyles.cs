/*
 * Builds the default popup styles and registers them under fixed keys: image popup, action sheet
 * popup, separator and button, plus one legacy key. Each call creates new Style objects. The
 * constructor copies the entries of a freshly built dictionary into itself, so the class can be
 * merged as a resource dictionary. Sizes that depend on the device idiom are read when a style is
 * created, not when it is applied.
 */
using NormeZo.UIComponents.Controls.Buttons;
using NormeZo.UIComponents.Utils;
using Xamarin.Forms;

namespace NormeZo.UIComponents.Views.Popups.Styles
{
    public class DefaultPopupStyles : ResourceDictionary
    {
        public DefaultPopupStyles()
        {
            var resourceDictionary = CreateResourceDictionary();
            foreach (var pair in resourceDictionary)
                Add(pair.Key, pair.Value);
        }

        public static ResourceDictionary CreateResourceDictionary()
        {
            // GetDefaultPopupStyle only delegates, so the legacy key and DefaultImagePopupStyle
            // hold two separate Style objects with identical setters.
            return new ResourceDictionary
            {
                { "DefaultPopupStyle", GetDefaultPopupStyle() },
                { "DefaultImagePopupStyle", GetDefaultImagePopupStyle() },
                { "DefaultActionSheetPopupStyle", GetDefaultActionSheetPopupStyle() },
                { "DefaultPopupSeparatorStyle", GetDefaultPopupSeparatorStyle() },
                { "DefaultPopupButtonStyle", GetDefaultPopupButtonStyle() }
            };
        }

        [System.Obsolete("Use GetDefaultImagePopupStyle")]
        public static Style GetDefaultPopupStyle() => GetDefaultImagePopupStyle();

        /// <summary>
        /// The width request is 325 on a tablet and 270 on every other idiom; Thickness(15, 15, 15,
        /// 20) is left, top, right, bottom, which leaves 20 below the image and text block.
        /// </summary>
        public static Style GetDefaultImagePopupStyle() => new Style(typeof(AbstractImagePopup))
        {
            Setters =
            {
                new Setter { Property = VisualElement.BackgroundColorProperty, Value = Color.White },
                new Setter { Property = VisualElement.WidthRequestProperty, Value = Device.Idiom == TargetIdiom.Tablet ? 325 : 270 },
                new Setter { Property = Views.ContentViews.UIContentView.BorderRadiusProperty, Value = 6 },
                new Setter { Property = AbstractImagePopup.ContainerImageTextPaddingProperty, Value = new Thickness(15, 15, 15, 20) },
                new Setter { Property = AbstractImagePopup.ImageTextSpacingProperty, Value = 15 },
                new Setter { Property = AbstractImagePopup.TitleMessageSpacingProperty, Value = 2 },
                new Setter { Property = AbstractImagePopup.TitleFontSizeProperty, Value = 14 },
                new Setter { Property = AbstractImagePopup.MessageFontSizeProperty, Value = 14 },
                new Setter { Property = AbstractImagePopup.CloseButtonMarginProperty, Value = new Thickness(0) },
                new Setter { Property = AbstractImagePopup.CloseButtonPaddingProperty, Value = new Thickness(15) },
            }
        };

        /// <summary>
        /// Uses the same frame values as the image popup style, but applies the content padding to
        /// the custom content instead of the image and text block. This style has no key in
        /// CreateResourceDictionary, so it is applied by calling this method.
        /// </summary>
        public static Style GetDefaultCustomPopupStyle() => new Style(typeof(AbstractCustomPopup))
        {
            Setters =
            {
                new Setter { Property = VisualElement.BackgroundColorProperty, Value = Color.White },
                new Setter { Property = VisualElement.WidthRequestProperty, Value = Device.Idiom == TargetIdiom.Tablet ? 325 : 270 },
                new Setter { Property = Views.ContentViews.UIContentView.BorderRadiusProperty, Value = 6 },
                new Setter { Property = AbstractCustomPopup.CustomContentPaddingProperty, Value = new Thickness(15, 15, 15, 20) },
                new Setter { Property = AbstractCustomPopup.CloseButtonMarginProperty, Value = new Thickness(0) },
                new Setter { Property = AbstractCustomPopup.CloseButtonPaddingProperty, Value = new Thickness(15) },
            },
        };

        /// <summary>
        /// Differs from the design-system action sheet style only in the title, which gets a plain
        /// font size of 15 instead of a label style; the close button is 35 wide and 40 high.
        /// </summary>
        public static Style GetDefaultActionSheetPopupStyle() => new Style(typeof(AbstractActionSheetPopup))
        {
            Setters =
            {
                new Setter { Property = VisualElement.BackgroundColorProperty, Value = Color.FromHex("#F0F0F0") },
                new Setter { Property = AbstractActionSheetPopup.TitleFontSizeProperty, Value = 15 },
                new Setter { Property = AbstractActionSheetPopup.CloseButtonWidthProperty, Value = 35 },
                new Setter { Property = AbstractActionSheetPopup.CloseButtonHeightProperty, Value = 40 },
            },
        };

        /// <summary>
        /// Stretches horizontally and takes its height from PixelUtils.OnePixel, drawing a thin
        /// rule in #DDDDDD.
        /// </summary>
        public static Style GetDefaultPopupSeparatorStyle() => new Style(typeof(BoxView))
        {
            Setters =
            {
                new Setter { Property = View.HorizontalOptionsProperty, Value = LayoutOptions.Fill },
                new Setter { Property = VisualElement.HeightRequestProperty, Value = PixelUtils.OnePixel },
                new Setter { Property = BoxView.ColorProperty, Value = Color.FromHex("#DDDDDD") },
            }
        };

        /// <summary>
        /// FillAndExpand lets several buttons placed in one row share the spare width. A zero
        /// border radius gives square corners, and the background turns silver while the button is
        /// pressed.
        /// </summary>
        public static Style GetDefaultPopupButtonStyle() => new Style(typeof(BasicButton))
        {
            Setters =
            {
                new Setter { Property = View.HorizontalOptionsProperty, Value = LayoutOptions.FillAndExpand },
                new Setter { Property = VisualElement.HeightRequestProperty, Value = 45 },
                new Setter { Property = VisualElement.BackgroundColorProperty, Value = Color.White },
                new Setter { Property = BasicButton.PressedBackgroundColorProperty, Value = Color.Silver },
                new Setter { Property = BasicButton.BorderRadiusProperty, Value = 0 },
                new Setter { Property = BasicButton.FontSizeProperty, Value = 14 },
            },
        };
    }
}
