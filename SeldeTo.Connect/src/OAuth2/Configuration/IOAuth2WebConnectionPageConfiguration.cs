namespace SeldeTo.Connect.OAuth2.Configuration
{
    using System.Windows.Input;

    using Xamarin.Forms;

    /// <summary>
    /// The configuration of the navigation
    /// </summary>
    public interface IOAuth2WebConnectionPageConfiguration
    {
        /// <summary>
        /// The background color of the web connection page
        /// </summary>
        Color PageBackgroundColor { get; }

        /// <summary>
        /// The style of the title and icons in the navigation bar
        /// </summary>
        Style NavigationBarStyle { get; }

        /// <summary>
        /// The text displayed in the navigation bar
        /// </summary>
        string NavigationBarTitle { get; }

        /// <summary>
        /// The normal image displayed in the navigation bar
        /// </summary>
        ImageSource NavigationBarRightButtonNormalIconSource { get; }

        /// <summary>
        /// The command executed when the icon is clicked
        /// </summary>
        ICommand NavigationBarRightButtonCommand { get; }

        /// <summary>
        /// The width of the image displayed in the right navigation button
        /// </summary>
        double NavigationBarRightButtonIconWidthRequest { get; }

        /// <summary>
        /// Specifies if the normal button icon is visible in the navigation bar
        /// </summary>
        bool NavigationBarRightButtonIsVisible { get; }
        
        /// <summary>
        /// The name of the right button in the navigation bar, applied to the accessibility identification
        /// </summary>
        string NavigationBarRightButtonAccessibilityName { get; }

        /// <summary>
        /// The name of the go back button in the navigation bar, applied to the accessibility identification
        /// </summary>
        string NavigationBarGoBackButtonAccessibilityName { get; }
        
        /// <summary>
        /// A value indicating whether the navigation bar separator is visible
        /// </summary>
        bool IsNavigationBarSeparatorVisible { get; }
        
        /// <summary>
        /// The view for displaying a warning advert 
        /// </summary>
        View WebHeaderView { get; }
        
        /// <summary>
        /// The view displayed when the connection is disabled
        /// </summary>
        View DisabledView { get; }

        /// <summary>
        /// The view displayed when the page is loading
        /// </summary>
        View LoadingView { get; }

        /// <summary>
        /// Domain name checked by the go back command.
        /// </summary>
        string GoBackCommandDomainName { get; }
        
        /// <summary>
        /// A brief description of what is currently happening in the page 
        /// </summary>
        string ModalLoadingSpinnerText { get; }
    }
}
