/*
 * Callbacks for each stage of the OAuth2 web connection page: launch, page load, completion,
 * error, and going back, each receiving the page's view model.
 */
namespace SeldeTo.Connect.OAuth2.Pages
{
    public interface IOAuth2WebConnectionPageTracker
    {
        void OAuth2WebConnectionLaunched(OAuth2WebConnectionPageViewModel vm);

        void OAuth2WebConnectionDone(OAuth2WebConnectionPageViewModel vm);

        void OAuth2WebConnectionError(OAuth2WebConnectionPageViewModel vm);

        /// <summary>
        /// Button press and swipe-back are reported as separate callbacks.
        /// </summary>
        void GoBackButtonClicked(OAuth2WebConnectionPageViewModel vm);

        void SwipedToGoBack(OAuth2WebConnectionPageViewModel vm);

        void OAuth2WebPageLoaded(OAuth2WebConnectionPageViewModel vm);
    }
}
