/*
 * Supplies the look and behaviour of the shared OAuth2 web login page for this app. The navigation
 * bar uses the app background, style, title and back-button label, and its right-hand button is
 * turned off with a null icon and command, zero width and no visibility. The page shows no
 * disabled view or web header, and a loading view made of an image, a message and a spinner.
 */
using SeldeTo.Connect.OAuth2.Configuration;
using System.Windows.Input;
using prinevio.Sources.Res;
using NormeZo.Commons.Components;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration;
using static prinevio.Sources.Pages.Constants.StylesConstants;
using static prinevio.Sources.Pages.Constants.UIConstants;

namespace prinevio.Sources.Pages.Login.Valteren
{
    public class OAuth2WebConnectionPageConfiguration : IOAuth2WebConnectionPageConfiguration
    {
        public Color PageBackgroundColor => BACKGROUND_COLOR;

        public Style NavigationBarStyle => NAVIGATION_BAR;

        public string NavigationBarTitle => AppResources.ConnexionLabelHeader;

        /// <summary>
        /// The right-hand button properties together disable that button; set the command, icon and
        /// visibility together to show it.
        /// </summary>
        public ImageSource NavigationBarRightButtonNormalIconSource => null;

        public ICommand NavigationBarRightButtonCommand => null;

        public double NavigationBarRightButtonIconWidthRequest => 0;

        public bool NavigationBarRightButtonIsVisible => false;

        public string NavigationBarRightButtonAccessibilityName => "";

        public string NavigationBarGoBackButtonAccessibilityName => AppResources.AccessibilityBack;

        public bool IsNavigationBarSeparatorVisible => false;

        public View DisabledView => null;

        public View WebHeaderView => null;

        /// <summary>
        /// The getter builds a new view tree on every access, so each caller gets its own instance
        /// and no view is shared between two parents.
        /// </summary>
        public View LoadingView
        {
            get
            {
                var loadingImage = new Image
                {
                    Source = ImageSource.FromFile("connection_loading.png")
                };
                // Hiding the image from the accessibility tree leaves the label text for screen
                // readers to announce.
                AutomationProperties.SetIsInAccessibleTree(loadingImage, false);

                return new StackLayout
                {
                    VerticalOptions = LayoutOptions.Center,
                    HorizontalOptions = LayoutOptions.Center,
                    Spacing = 20,
                    Children =
                    {
                        loadingImage,
                        new Label
                        {
                            Text = AppResources.ValterenLoadingMessage,
                            Style = CONTENT_SIMPLE_TEXT,
                            HorizontalTextAlignment = TextAlignment.Center
                        },
                        new ZaltevanSpinner()
                    }
                };
            }
        }

        /// <summary>
        /// Matches the domain string the login view models return from GoBackCommandDomain.
        /// </summary>
        public string GoBackCommandDomainName => "loginCommandDomain";

        public string ModalLoadingSpinnerText { get => AppResources.Loading; }
    }
}
