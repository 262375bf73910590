/*
 * Holds the shared colour, size and icon values and the Xamarin.Forms styles for the mode
 * selection screens. The styles are built once in a static constructor, which C# runs before the
 * first access to any ModeSelectionStyles field. They read values from ModeSelectionConstants, and
 * bare names such as BACKGROUND_COLOR and PRIMARY_GREEN_COLOR come through the static imports.
 * Pages then assign these Style objects directly to their controls.
 */
using prinevio.Sources.Pages.Constants;
using prinevio.Sources.Res;
using NormeZo.UIComponents.Controls.Buttons;
using NormeZo.UIComponents.Views.Labels;
using Xamarin.Forms;
using LayoutOptions = Xamarin.Forms.LayoutOptions;
using SeldeTo.Core.Component;
using FFImageLoading.Forms;
using static prinevio.Sources.Pages.Constants.StylesConstants;
using static prinevio.Sources.Pages.Constants.UIConstants;
using Device = Xamarin.Forms.Device;

namespace prinevio.Sources.Pages.Auth.ModeSelection.Constants
{
    public static class ModeSelectionConstants
    {
        /// <summary>
        /// Used for the cancel button's normal text colour and, at half alpha, for its pressed text
        /// colour.
        /// </summary>
        public static readonly Color NAVBAR_CANCEL_BUTTON_COLOR = Color.FromHex("#7C7C7C");
        public static readonly int NAVBAR_BUTTON_FONTSIZE = 14;
        /// <summary>
        /// Resource name handed to the back-button icon setter in NAVIGATION_BAR.
        /// </summary>
        public static readonly string NAVIGATION_BAR_BACK_ICON = "grey_header_arrow_back";
    }

    public static class ModeSelectionStyles
    {
        public static readonly Style NAVIGATION_BAR;
        public static readonly Style CANCEL_BUTTON;
        public static readonly Style MAIN_TEXT;
        public static readonly Style MAIN_BUTTON;
        public static readonly Style SECONDARY_BUTTON;
        public static readonly Style LOGO_IMAGE;

        /// <summary>
        /// Every style field is assigned here exactly once; because the fields are readonly and
        /// this runs before any outside read, callers do not see them unset.
        /// </summary>
        static ModeSelectionStyles()
        {
            // Based on the app-wide navigation bar style; these setters override it with an empty
            // title, the shared background colour, a localized accessibility name for back, and
            // the back icon resource.
            NAVIGATION_BAR = new Style(typeof(NavigationBar))
            {
                BasedOn = StylesConstants.NAVIGATION_BAR,
                Setters =
                {
                    new Setter {Property = NavigationBar.TitleProperty, Value = string.Empty},
                    new Setter {Property = VisualElement.BackgroundColorProperty, Value = BACKGROUND_COLOR},
                    new Setter {Property = NavigationBar.BackButtonAccessibilityNameProperty, Value = AppResources.AccessibilityBack},
                    new Setter {Property = NavigationBar.BackButtonNormalIconSourceProperty, Value = ModeSelectionConstants.NAVIGATION_BAR_BACK_ICON}
                }
            };

            // Thickness(15, 0) gives 15 left and right and none top and bottom; FillAndExpand
            // fills the available height, while End pins the button to the trailing side. Pressed
            // text keeps the same colour at half its alpha, so an opaque colour becomes 50%
            // opaque.
            CANCEL_BUTTON = new Style(typeof(BasicButton))
            {
                Setters =
                {
                    new Setter {Property = BasicButton.PaddingProperty, Value = new Thickness(15, 0)},
                    new Setter {Property = View.VerticalOptionsProperty, Value = LayoutOptions.FillAndExpand},
                    new Setter {Property = View.HorizontalOptionsProperty, Value = LayoutOptions.End}, 
                    new Setter {Property = BasicButton.TextProperty, Value = AppResources.AuthModeSelectionCancelButtonText},
                    new Setter {Property = BasicButton.TextColorProperty, Value = ModeSelectionConstants.NAVBAR_CANCEL_BUTTON_COLOR},
                    new Setter {Property = BasicButton.PressedTextColorProperty, Value = ModeSelectionConstants.NAVBAR_CANCEL_BUTTON_COLOR.MultiplyAlpha(0.5)},
                    new Setter {Property = BasicButton.FontFamilyProperty, Value = FONT_FAMILY_REGULAR},
                    new Setter {Property = BasicButton.FontSizeProperty, Value = ModeSelectionConstants.NAVBAR_BUTTON_FONTSIZE}
                }
            };

            // Only the line height is set: 25 on iOS and 12 elsewhere, decided once when the class
            // initializes, since RuntimePlatform is read in the static constructor.
            MAIN_TEXT = new Style(typeof(UILabel))
            {
                Setters =
                {
                    new Setter { Property = UILabel.LineHeightProperty, Value = Device.RuntimePlatform == Device.iOS ? 25 : 12 }
                }
            };

            // Filled button 40 high with 18 horizontal padding; background and border both use
            // PRIMARY_GREEN_COLOR and switch together to the pressed or disabled colour, while the
            // text stays PRIMARY_WHITE_COLOR in all three states.
            MAIN_BUTTON = new Style(typeof(BasicButton))
            {
                Setters =
                {
                    new Setter { Property = VisualElement.BackgroundColorProperty, Value = PRIMARY_GREEN_COLOR },
                    new Setter { Property = VisualElement.HeightRequestProperty, Value = 40d },
                    new Setter { Property = BasicButton.PaddingProperty, Value = new Thickness(18, 0) },
                    new Setter { Property = BasicButton.BorderRadiusProperty, Value = 3 },
                    new Setter { Property = BasicButton.BorderWidthProperty, Value = 1 },
                    new Setter { Property = BasicButton.FontSizeProperty, Value = 15d },
                    new Setter { Property = BasicButton.FontFamilyProperty, Value = FONT_FAMILY_LIGHT },
                    new Setter { Property = BasicButton.BorderColorProperty, Value = PRIMARY_GREEN_COLOR },
                    new Setter { Property = BasicButton.TextColorProperty, Value = PRIMARY_WHITE_COLOR },
                    new Setter { Property = BasicButton.PressedBackgroundColorProperty, Value = PRIMARY_GREEN_PRESSED_COLOR },
                    new Setter { Property = BasicButton.PressedBorderColorProperty, Value = PRIMARY_GREEN_PRESSED_COLOR },
                    new Setter { Property = BasicButton.PressedTextColorProperty, Value = PRIMARY_WHITE_COLOR },
                    new Setter { Property = BasicButton.DisabledBackgroundColorProperty, Value = PRIMARY_DISABLED_COLOR },
                    new Setter { Property = BasicButton.DisabledBorderColorProperty, Value = PRIMARY_DISABLED_COLOR },
                    new Setter { Property = BasicButton.DisabledTextColorProperty, Value = PRIMARY_WHITE_COLOR }
                }
            };

            // Link-like button with no background setters: underlined PRIMARY_TEXT_COLOR text that
            // drops to half alpha when pressed, plus the same 15 horizontal padding and vertical
            // fill as CANCEL_BUTTON.
            SECONDARY_BUTTON = new Style(typeof(BasicButton))
            {
                Setters =
                {
                    new Setter { Property = BasicButton.PaddingProperty, Value = new Thickness(15, 0) },
                    new Setter { Property = View.VerticalOptionsProperty, Value = LayoutOptions.FillAndExpand },
                    new Setter { Property = BasicButton.TextColorProperty, Value = PRIMARY_TEXT_COLOR },
                    new Setter { Property = BasicButton.PressedTextColorProperty, Value = PRIMARY_TEXT_COLOR.MultiplyAlpha(0.5) },
                    new Setter { Property = BasicButton.FontFamilyProperty, Value = FONT_FAMILY_REGULAR },
                    new Setter { Property = BasicButton.FontSizeProperty, Value = 15d },
                    new Setter { Property = BasicButton.TextUnderlinedProperty, Value = true }
                }
            };

            // Fixes the image source to one bundled file name and its size to 181 by 188.
            LOGO_IMAGE = new Style(typeof(CachedImage))
            {
                Setters =
                {
                    new Setter {Property = CachedImage.SourceProperty, Value = "connection_onboarding_touch_ID_secret_code.png"},
                    new Setter {Property = View.WidthRequestProperty, Value = 181d},
                    new Setter {Property = View.HeightRequestProperty, Value = 188d}
                }
            };
        }
    }
}
