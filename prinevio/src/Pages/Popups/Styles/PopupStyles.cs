/*
 * Builds Xamarin.Forms Style objects for the app's popups, dialog buttons and custom popup
 * content. Most popup and button styles are layered through BasedOn over a default style from the
 * UI component library, then add fonts, colors, the close icon and sizes from UIConstants. Popup
 * widths come from CalculatePopupWidth, which reads the display width at the moment a style is
 * built. Methods and property getters create a new Style on every call, while the readonly fields
 * at the end are created once, when the class is first initialized, and then shared.
 */
using NormeZo.CrossDevice;
using NormeZo.UIComponents.Controls.Buttons;
using NormeZo.UIComponents.Views.ContentViews;
using NormeZo.UIComponents.Views.Popups;
using NormeZo.UIComponents.Views.Popups.Styles;
using Xamarin.Forms;
using prinevio.Sources.Extensions;
using prinevio.Sources.Pages.Constants;

namespace prinevio.Sources.Pages.Popups.Styles
{
    /// <summary>
    /// Define the main styles used inside Popups.
    /// </summary>
    public static class PopupStyles
    {
        #region Private

        /// <summary>
        /// The cast to int drops any fractional part of the width reported by CrossDeviceService.
        /// </summary>
        private static int GetDeviceWidth()
        {
            return (int)CrossDeviceService.DisplayInfo.Width;
        }

        /// <summary>
        /// Lower bound handed to Clamp when the popup width is computed.
        /// </summary>
        private static readonly int HISTORICAL_SCREEN_WIDTH = 320;
        /// <summary>
        /// Share of the clamped device width that a popup takes.
        /// </summary>
        private static readonly double POPUP_WIDTH_RATIO = 0.84;

        /// <summary>
        /// The device width goes through Clamp with bounds 320 and UIConstants.MAX_WIDTH_TABLET,
        /// then is scaled by 0.84 and truncated. A width of 375 that Clamp leaves unchanged gives
        /// 315, and 360 gives 302, from 302.4.
        /// </summary>
        private static int CalculatePopupWidth()
        {
            int deviceWidth = GetDeviceWidth().Clamp(HISTORICAL_SCREEN_WIDTH, (int)UIConstants.MAX_WIDTH_TABLET);

            return (int)(deviceWidth * POPUP_WIDTH_RATIO);
        }

        #endregion

        #region Default styles

        /// <summary>
        /// Style for image popups, based on the library's default image popup style, with its
        /// width, title and message fonts and colors, close icon and image height taken from the
        /// app's constants.
        /// </summary>
        public static Style GetImagePopupStyle()
        {
            var style = new Style(typeof(AbstractImagePopup))
            {
                BasedOn =DefaultPopupStyles.GetDefaultImagePopupStyle()
            };

            // The width is computed here, once per call. A Style already applied keeps the width
            // measured when it was built.
            style.Setters.Add(new Setter()
            {
                Property = VisualElement.WidthRequestProperty,
                Value = CalculatePopupWidth()
            });
            style.Setters.Add(new Setter()
            {
                Property = AbstractImagePopup.TitleFontFamilyProperty,
                Value = UIConstants.FONT_FAMILY_MEDIUM
            });
            style.Setters.Add(new Setter()
            {
                Property = AbstractImagePopup.TitleTextColorProperty,
                Value = UIConstants.PRIMARY_DARK_GREY_TEXT_COLOR
            });
            style.Setters.Add(new Setter()
            {
                Property = AbstractImagePopup.MessageFontFamilyProperty,
                Value = UIConstants.FONT_FAMILY_LIGHT
            });
            style.Setters.Add(new Setter()
            {
                Property = AbstractImagePopup.MessageTextColorProperty,
                Value = UIConstants.PRIMARY_TEXT_COLOR
            });
            style.Setters.Add(new Setter()
            {
                Property = AbstractImagePopup.CloseButtonIconSourceProperty,
                Value = "default_popup_close"
            });
            style.Setters.Add(new Setter()
            {
                Property = AbstractImagePopup.ImageHeightRequestProperty,
                Value = UIConstants.POPUP_IMAGE_HEIGHT
            });

            return style;
        }

        /// <summary>
        /// Style for message popups, based on the library's default custom popup style. It sets 10
        /// units between title and message and 14 as the size of both texts.
        /// </summary>
        public static Style GetMessagePopupStyle()
        {
            var style = new Style(typeof(MessagePopup))
            {
                BasedOn = DefaultPopupStyles.GetDefaultCustomPopupStyle()
            };

            style.Setters.Add(new Setter()
            {
                Property = VisualElement.WidthRequestProperty,
                Value = CalculatePopupWidth()
            });
            style.Setters.Add(new Setter()
            {
                Property = MessagePopup.TitleMessageSpacingProperty,
                Value = 10
            });
            style.Setters.Add(new Setter()
            {
                Property = MessagePopup.TitleFontFamilyProperty,
                Value = UIConstants.FONT_FAMILY_MEDIUM
            });
            style.Setters.Add(new Setter()
            {
                Property = MessagePopup.TitleFontSizeProperty,
                Value = 14
            });
            style.Setters.Add(new Setter()
            {
                Property = MessagePopup.TitleTextColorProperty,
                Value = UIConstants.PRIMARY_DARK_GREY_TEXT_COLOR
            });
            style.Setters.Add(new Setter()
            {
                Property = MessagePopup.MessageFontFamilyProperty,
                Value = UIConstants.FONT_FAMILY_LIGHT
            });
            style.Setters.Add(new Setter()
            {
                Property = MessagePopup.MessageFontSizeProperty,
                Value = 14
            });
            style.Setters.Add(new Setter()
            {
                Property = MessagePopup.MessageTextColorProperty,
                Value = UIConstants.PRIMARY_TEXT_COLOR
            });
            // The close icon is set through AbstractCustomPopup's bindable property, not through a
            // MessagePopup property.
            style.Setters.Add(new Setter()
            {
                Property = AbstractCustomPopup.CloseButtonIconSourceProperty,
                Value = "default_popup_close"
            });

            return style;
        }

        /// <summary>
        /// Returns the library default unchanged, with no app overrides.
        /// </summary>
        public static Style GetPopupSeparatorStyle()
        {
            return DefaultPopupStyles.GetDefaultPopupSeparatorStyle();
        }

        /// <summary>
        /// Ordinary popup button: regular font and primary blue text in both normal and pressed
        /// states, over a pressed background color.
        /// </summary>
        public static Style GetPopupButtonStyle()
        {
            var style = new Style(typeof(BasicButton))
            {
                BasedOn = DefaultPopupStyles.GetDefaultPopupButtonStyle()
            };

            style.Setters.Add(new Setter()
            {
                Property = BasicButton.PressedBackgroundColorProperty,
                Value = UIConstants.POPUP_BUTTON_PRESSED_COLOR
            });
            style.Setters.Add(new Setter()
            {
                Property = BasicButton.FontFamilyProperty,
                Value = UIConstants.FONT_FAMILY_REGULAR
            });
            style.Setters.Add(new Setter()
            {
                Property = BasicButton.TextColorProperty,
                Value = UIConstants.PRIMARY_BLUE_COLOR
            });
            style.Setters.Add(new Setter()
            {
                Property = BasicButton.PressedTextColorProperty,
                Value = UIConstants.PRIMARY_BLUE_COLOR
            });

            return style;
        }

        /// <summary>
        /// Same as GetPopupButtonStyle except for the bold font family and FontAttributes.Bold,
        /// which mark the main button.
        /// </summary>
        public static Style GetPopupMainButtonStyle()
        {
            var style = new Style(typeof(BasicButton))
            {
                BasedOn = DefaultPopupStyles.GetDefaultPopupButtonStyle()
            };

            style.Setters.Add(new Setter()
            {
                Property = BasicButton.PressedBackgroundColorProperty,
                Value = UIConstants.POPUP_BUTTON_PRESSED_COLOR
            });
            style.Setters.Add(new Setter()
            {
                Property = BasicButton.FontFamilyProperty,
                Value = UIConstants.FONT_FAMILY_BOLD
            });
            style.Setters.Add(new Setter()
            {
                Property = BasicButton.FontAttributesProperty,
                Value = FontAttributes.Bold
            });           
            style.Setters.Add(new Setter()
            {
                Property = BasicButton.TextColorProperty,
                Value = UIConstants.PRIMARY_BLUE_COLOR
            });
            style.Setters.Add(new Setter()
            {
                Property = BasicButton.PressedTextColorProperty,
                Value = UIConstants.PRIMARY_BLUE_COLOR
            });

            return style;
        }

        #endregion

        #region Custom Popup Style

        /// <summary>
        /// Returns the standard style used for <see cref="AbstractCustomPopup"/>.
        /// </summary>
        public static Style CustomPopupStyle
        {
            // Builds a new Style on each access, with the computed width, padding and close icon.
            get
            {
                var style = new Style(typeof(AbstractCustomPopup))
                {
                    BasedOn = DefaultPopupStyles.GetDefaultCustomPopupStyle()
                };

                style.Setters.Add(new Setter()
                {
                    Property = VisualElement.WidthRequestProperty,
                    Value = CalculatePopupWidth()
                });
                // Thickness takes left, top, right, bottom, so the content gets 30 on top and 20
                // on the other sides.
                style.Setters.Add(new Setter()
                {
                    Property = AbstractCustomPopup.CustomContentPaddingProperty,
                    Value = new Thickness(20, 30, 20, 20)
                });
                style.Setters.Add(new Setter()
                {
                    Property = AbstractCustomPopup.CloseButtonIconSourceProperty,
                    Value = "default_popup_close"
                });

                return style;
            }
        }

        /// <summary>
        /// Returns the standard style used for the title in a custom popup.
        /// </summary>
        public static Style CustomPopupTitleStyle
        {
            // No BasedOn here, so only these four setters apply on top of the Label defaults.
            get
            {
                var style = new Style(typeof(Label));
                style.Setters.Add(new Setter()
                {
                    Property = View.HorizontalOptionsProperty,
                    Value = LayoutOptions.Center
                });
                style.Setters.Add(new Setter()
                {
                    Property = Label.FontFamilyProperty,
                    Value = UIConstants.FONT_FAMILY_BOLD
                });
                // The value is a double because Label.FontSize is a double property.
                style.Setters.Add(new Setter()
                {
                    Property = Label.FontSizeProperty,
                    Value = 14d
                });
                style.Setters.Add(new Setter()
                {
                    Property = Label.TextColorProperty,
                    Value = UIConstants.PRIMARY_DARK_GREY_TEXT_COLOR
                });

                return style;
            }
        }

        /// <summary>
        /// Returns the standard style used for the message in a custom popup.
        /// </summary>
        public static Style CustomPopupMessageStyle
        {
            get
            {
                // Unlike the title style, this one leaves horizontal placement to the layout.
                var style = new Style(typeof(Label));
                style.Setters.Add(new Setter()
                {
                    Property = Label.FontFamilyProperty,
                    Value = UIConstants.FONT_FAMILY_REGULAR
                });
                style.Setters.Add(new Setter()
                {
                    Property = Label.FontSizeProperty,
                    Value = 14d
                });
                style.Setters.Add(new Setter()
                {
                    Property = Label.TextColorProperty,
                    Value = UIConstants.PRIMARY_TEXT_COLOR
                });

                return style;
            }
        }

        /// <summary>
        /// Returns the standard style used for the bullets in a custom popup.
        /// </summary>
        public static Style CustomPopupBulletIconStyle
        {
            get
            {
                // Centers the icon both ways and gives it a fixed 20 by 20 size.
                var style = new Style(typeof(Image));
                style.Setters.Add(new Setter()
                {
                    Property = View.HorizontalOptionsProperty,
                    Value = LayoutOptions.Center
                });
                style.Setters.Add(new Setter()
                {
                    Property = View.VerticalOptionsProperty,
                    Value = LayoutOptions.Center
                });
                style.Setters.Add(new Setter()
                {
                    Property = View.HorizontalOptionsProperty,
                    Value = LayoutOptions.Center
                });
                style.Setters.Add(new Setter()
                {
                    Property = VisualElement.WidthRequestProperty,
                    Value = 20
                });
                style.Setters.Add(new Setter()
                {
                    Property = VisualElement.HeightRequestProperty,
                    Value = 20
                });

                return style;
            }
        }

        #endregion

        #region Rating Popup Styles

        /// <summary>
        /// Based on GetImagePopupStyle, so it keeps that style's fonts, colors and close icon. It
        /// adds a border radius and close button size, and its own image height overrides the base
        /// one.
        /// </summary>
        public static Style RatingPopupImageStyle
        {
            get
            {
                var style = new Style(typeof(AbstractImagePopup))
                {
                    BasedOn = GetImagePopupStyle()
                };

                // The width is computed again here, at the time this style is built.
                style.Setters.Add(new Setter()
                {
                    Property = VisualElement.WidthRequestProperty,
                    Value = CalculatePopupWidth()
                });
                style.Setters.Add(new Setter()
                {
                    Property = UIContentView.BorderRadiusProperty,
                    Value = UIConstants.RATING_POPUP_BORDER_RADIUS
                });
                style.Setters.Add(new Setter()
                {
                    Property = AbstractImagePopup.CloseButtonIconHeightRequestProperty,
                    Value = UIConstants.RATING_POPUP_CLOSE_BUTTON_SIZE
                });
                style.Setters.Add(new Setter()
                {
                    Property = AbstractImagePopup.CloseButtonIconWidthRequestProperty,
                    Value = UIConstants.RATING_POPUP_CLOSE_BUTTON_SIZE
                });
                style.Setters.Add(new Setter()
                {
                    Property = AbstractImagePopup.ImageHeightRequestProperty,
                    Value = UIConstants.RATING_POPUP_IMAGE_HEIGHT
                });

                return style;
            }
        }

        #endregion

        #region Help Popup Styles

        /// <summary>
        /// Built once when the class is initialized; every help popup that uses these fields shares
        /// the same instances.
        /// </summary>
        public static readonly Style HELP_POPUP_SEPARATOR_STYLE = GetPopupSeparatorStyle();

        public static readonly Style HELP_POPUP_BUTTON_STYLE = GetPopupButtonStyle();

        #endregion

        #region Rating Popup Styles

        /// <summary>
        /// Shared instances for rating popups, created at class initialization like the help popup
        /// fields; the main button one carries the bold styling.
        /// </summary>
        public static readonly Style RATING_POPUP_SEPARATOR_STYLE = GetPopupSeparatorStyle();

        public static readonly Style RATING_POPUP_BUTTON_STYLE = GetPopupButtonStyle();

        public static readonly Style RATING_POPUP_MAIN_BUTTON_STYLE = GetPopupMainButtonStyle();

        #endregion
    }
}
