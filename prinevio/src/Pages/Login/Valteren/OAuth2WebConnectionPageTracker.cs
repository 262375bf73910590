/*
 * Sends analytics for the OAuth2 web login page and for the user-information steps that follow it,
 * under one constant key per occurrence. It implements both tracker interfaces, so a single
 * instance serves the page view model and the user-info callbacks. Page callbacks pass the view
 * model as data, while user-info callbacks pass only their own values or nothing.
 */
using SeldeTo.Analytics;
using SeldeTo.Connect.OAuth2.Pages;
using prinevio.Sources.Model.Session;
using prinevio.Sources.Model.User.Enum;

namespace prinevio.Sources.Pages.Login.Valteren
{
    public class OAuth2WebConnectionPageTracker : IOAuth2WebConnectionPageTracker, IPeUserInfoTracker
    {
        /// <summary>
        /// Keys are public constants, so other code can refer to the exact names recorded here.
        /// </summary>
        public const string OAuth2WebConnectionLaunchedKey = "OAuth2WebConnectionPageTracker.oAuth2WebConnectionLaunched";
        public const string ValterenHeaderRegistrationLinkClickedKey = "OAuth2WebConnectionPageTracker.valterenHeaderRegistrationLinkClicked";
        public const string OAuth2WebConnectionDoneKey = "OAuth2WebConnectionPageTracker.oAuth2WebConnectionDone";
        public const string OAuth2WebConnectionErrorKey = "OAuth2WebConnectionPageTracker.oAuth2WebConnectionError";
        public const string GoBackButtonClickedKey = "OAuth2WebConnectionPageTracker.goBackButtonClicked";
        public const string OAuth2WebPageLoadedKey = "OAuth2WebConnectionPageTracker.oAuth2WebPageLoaded";
        public const string ValterenUserTypologyKey = "OAuth2WebConnectionPageTracker.valterenUserTypology";
        public const string ValterenUserCategoryKey = "OAuth2WebConnectionPageTracker.valterenUserCategory";
        public const string ValterenUserStartRefreshKey = "OAuth2WebConnectionPageTracker.valterenUserStartRefresh";
        public const string ValterenUserStartConnectionKey = "OAuth2WebConnectionPageTracker.valterenUserStartConnection";
        public const string PeUserRefreshedKey = "OAuth2WebConnectionPageTracker.peUserRefreshed";
        public const string ConnectionSuccededKey = "OAuth2WebConnectionPageTracker.connectionSucceded";

        readonly IAnalyticsProxy _proxy;

        public OAuth2WebConnectionPageTracker(IAnalyticsProxy proxy)
        {
            _proxy = proxy;
        }

        public void OAuth2WebConnectionDone(OAuth2WebConnectionPageViewModel vm)
           => _proxy.Event(OAuth2WebConnectionDoneKey, vm);

        /// <summary>
        /// Launch is the only callback here recorded as a screen view; every other method sends an
        /// event.
        /// </summary>
        public void OAuth2WebConnectionLaunched(OAuth2WebConnectionPageViewModel vm)
           => _proxy.Screen(OAuth2WebConnectionLaunchedKey, vm);

        public void OAuth2WebConnectionError(OAuth2WebConnectionPageViewModel vm)
          => _proxy.Event(OAuth2WebConnectionErrorKey, vm);

        public void OAuth2WebPageLoaded(OAuth2WebConnectionPageViewModel vm)
          => _proxy.Event(OAuth2WebPageLoadedKey, vm);

        /// <summary>
        /// Virtual, unlike the other page callbacks, so a subclass can change how the back button
        /// is reported.
        /// </summary>
        public virtual void GoBackButtonClicked(OAuth2WebConnectionPageViewModel vm)
          => _proxy.Event(GoBackButtonClickedKey, vm);

        /// <summary>
        /// Sends only the key, with no view model, since the method takes no arguments.
        /// </summary>
        public void OnRegistrationLinkClicked()
          => _proxy.Event(ValterenHeaderRegistrationLinkClickedKey);

        /// <summary>
        /// Passes both the code and the label as event values, so each typology is recorded with
        /// its label.
        /// </summary>
        public void ValterenUserTypologyRetrieved(string userTypologyCode, string userTypologyLabel)
          => _proxy.Event(ValterenUserTypologyKey, userTypologyCode, userTypologyLabel);

        public void ValterenUserCategoryRetrieved(UserCategory userCategory)
           => _proxy.Event(ValterenUserCategoryKey, userCategory);

        /// <summary>
        /// These two user-start methods record under the Valteren-prefixed keys, not under
        /// Pe-prefixed names.
        /// </summary>
        public void PeUserStartConnection()
           => _proxy.Event(ValterenUserStartConnectionKey);

        public void PeUserStartRefresh()
          => _proxy.Event(ValterenUserStartRefreshKey);

        public void PeUserRefreshed()
        => _proxy.Event(PeUserRefreshedKey);

        public void ConnectionSucceded()
        => _proxy.Event(ConnectionSuccededKey);

        public void SwipedToGoBack(OAuth2WebConnectionPageViewModel vm)
        {
        }
    }
}
