using prinevio.Sources.Pages.Auth.ModeSelection.Constants;
using prinevio.Sources.Pages.Auth.PinCode.Components;
using prinevio.Sources.Res;
using NormeZo.UIComponents.Controls.Buttons;
using SeldeTo.Core.Component;
using Xamarin.Forms;

namespace prinevio.Sources.Pages.Auth.PinCode.Constants
{
    /// <summary>
    /// Styles of the PIN pages (create, confirm, verify): the navigation bar, its cancel and
    /// forgotten-code buttons, and the keypad.
    /// </summary>
    public static class PinCodePageStyles
    {
        public static readonly Style NAVIGATION_BAR;
        public static readonly Style CANCEL_BUTTON;
        public static readonly Style FORGOTTEN_CODE_BUTTON;
        public static readonly Style PIN_KEYPAD;

        static PinCodePageStyles()
        {
            // Same bar as the mode selection pages: no title, page background colour.
            NAVIGATION_BAR = new Style(typeof(NavigationBar))
            {
                BasedOn = ModeSelectionStyles.NAVIGATION_BAR
            };

            // Right end of the bar, filling its height.
            CANCEL_BUTTON = new Style(typeof(BasicButton))
            {
                BasedOn = ModeSelectionStyles.CANCEL_BUTTON,
                Setters =
                {
                    new Setter {Property = BasicButton.TextProperty, Value = AppResources.PinCodeCancelButton}
                }
            };

            // Left end of the bar, where the back button would be.
            FORGOTTEN_CODE_BUTTON = new Style(typeof(BasicButton))
            {
                BasedOn = ModeSelectionStyles.CANCEL_BUTTON,
                Setters =
                {
                    new Setter {Property = View.HorizontalOptionsProperty, Value = LayoutOptions.Start},
                    new Setter {Property = BasicButton.TextProperty, Value = AppResources.PinCodeVerifyForgottenCodeButton}
                }
            };

            PIN_KEYPAD = new Style(typeof(PinCodeKeypad))
            {
                Setters =
                {
                    new Setter {Property = View.HorizontalOptionsProperty, Value = LayoutOptions.CenterAndExpand},
                    new Setter {Property = View.VerticalOptionsProperty, Value = LayoutOptions.CenterAndExpand}
                }
            };
        }
    }
}
