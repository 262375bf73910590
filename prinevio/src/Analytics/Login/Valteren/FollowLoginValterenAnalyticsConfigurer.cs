/*
 * Collects data while the OAuth2 web login page is shown and sends one FollowAnalytics exit event
 * when the user leaves that screen. Notifications registered in Initialize fill private fields:
 * load duration, error flag, user typology and category, and the start and stop instants of the
 * user data refresh. HandleScreenExiting copies these into the exit event through LoadExitEvent,
 * tags it with the destination screen, then calls Reset so the next visit starts blank.
 * HandlePageLaunched also resets, so state left by a visit that had no exit is dropped.
 */
using NodaTime;
using SeldeTo.Analytics.Navigation;
using SeldeTo.Analytics.Providers.FollowAnalytics;
using prinevio.Sources.Analytics.Login.Valteren.Utils;
using SeldeTo.Connect.OAuth2.Pages;
using prinevio.Sources.Model.Session;
using prinevio.Sources.Model.User;
using prinevio.Sources.Model.User.Enum;

namespace prinevio.Sources.Analytics.Login.Valteren
{
    public class FollowLoginValterenAnalyticsConfigurer : BaseFollowAnalyticsConfigurer<OAuth2WebConnectionPageViewModel>
    {
        public const string AUTHENTIFICATION = "Authentification VALTEREN";

        public const string EVT_ON_LEAVING = AUTHENTIFICATION;

        /// <summary>
        /// Rebuilt by Reset; handlers set its exit action and LoadExitEvent fills its attributes
        /// before it is tagged.
        /// </summary>
        private FollowAnalyticsEvent _exitEvent;

        private readonly ISessionManager _sessionManager;

        private readonly IClock _clock;

        /// <summary>
        /// Seconds into the current navigation when the web page finished loading; stays 0 if the
        /// page never loaded, which then gives a ratio of 0.
        /// </summary>
        private double _pageLoadingDuration;
        private bool _errorOccured;
        private string _userTypologyCode;
        private string _userTypologyLabel;

        private UserCategory _userCategory;

        /// <summary>
        /// If neither instant is recorded the refresh duration is 0; if only the start is recorded
        /// the difference is negative and is reported as 0.
        /// </summary>
        private Instant _userRefreshStartTime;
        private Instant _userRefreshStopTime;

        public FollowLoginValterenAnalyticsConfigurer(IFollowAnalyticsFacade followAnalytics,
                                                  ISessionManager sessionManager,
                                                  IClock clock)
            : base(followAnalytics)
        {
            _sessionManager = sessionManager;

            _clock = clock;
        }

        /// <inheritdoc />
        public override void Initialize()
        {
            base.Initialize();

            // notifications
            RegisterScreen("OAuth2WebConnectionPageTracker.oAuth2WebConnectionLaunched",
                           HandlePageLaunched);

            RegisterEvent("OAuth2WebConnectionPageTracker.oAuth2WebConnectionDone",
                          HandleConnectionDone);

            RegisterEvent("OAuth2WebConnectionPageTracker.oAuth2WebConnectionError",
                          HandleConnectionError);

            RegisterEvent("OAuth2WebConnectionPageTracker.goBackButtonClicked",
                          HandleGoBack);

            RegisterEvent("OAuth2WebConnectionPageTracker.oAuth2WebPageLoaded",
                          HandleWebPageLoaded);

            FollowAnalytics.RegisterEvent<string, string>("OAuth2WebConnectionPageTracker.valterenUserTypology",
                                                          HandleUserTypologyRetrieved);

            FollowAnalytics.RegisterEvent<UserCategory>("OAuth2WebConnectionPageTracker.valterenUserCategory",
                                                        HandleUserCategoryRetrieved);

            FollowAnalytics.RegisterEvent("OAuth2WebConnectionPageTracker.valterenUserStartRefresh",
                                          HandleValterenUserStartRefresh);

            FollowAnalytics.RegisterEvent("OAuth2WebConnectionPageTracker.peUserRefreshed",
                                          HandlePeUserRefreshed);

            FollowAnalytics.RegisterEvent("OAuth2WebConnectionPageTracker.valterenUserStartConnection",
                                          HandleValterenUserStartConnection);

            // Gives the exit event and counters their starting values before any notification
            // arrives.
            Reset();
        }

        private void HandleWebPageLoaded(OAuth2WebConnectionPageViewModel vm)
        {
            _pageLoadingDuration = GetTimeElapsedInSeconds();
        }

        private void HandleConnectionDone(OAuth2WebConnectionPageViewModel vm)
        {
            // The exit action is set only once user data actually changes after the connection;
            // the handler unsubscribes itself on its first call, so it runs once per subscription.
            _sessionManager.UserDataChanged += HandleUserDataChanged;
        }

        private void HandleUserDataChanged(IPeUser user)
        {
            _sessionManager.UserDataChanged -= HandleUserDataChanged;
            _exitEvent.ExitAction = "Connexion";
        }

        private void HandleConnectionError(OAuth2WebConnectionPageViewModel vm)
        {
            _errorOccured = true;
        }

        private void HandleUserTypologyRetrieved(string userTypologyCode, string userTypologyLabel)
        {
            _userTypologyCode = userTypologyCode;
            _userTypologyLabel = userTypologyLabel;
        }

        private void HandleUserCategoryRetrieved(UserCategory userCategory)
        {
            _userCategory = userCategory;
        }

        private void HandleValterenUserStartRefresh()
        {
            _userRefreshStartTime = _clock.GetCurrentInstant();
        }

        private void HandlePeUserRefreshed()
        {
            _userRefreshStopTime = _clock.GetCurrentInstant();
        }

        private void HandleValterenUserStartConnection()
        {
            // Marks the exit as a connection as soon as the user connection starts, independently
            // of the user data change path.
            _exitEvent.ExitAction = "Connexion";
        }

        private void Reset()
        {
            // A fresh event drops the exit action and attributes set during the previous visit.
            _exitEvent = new FollowAnalyticsEvent(AUTHENTIFICATION);

            _userTypologyCode = string.Empty;
            _userTypologyLabel = string.Empty;
            _userCategory = UserCategory.UNKNOWN;
            _pageLoadingDuration = 0;
            _errorOccured = false;

            // default(Instant) is the NodaTime epoch; with both instants equal the refresh
            // duration computes to 0.
            _userRefreshStartTime = default(Instant);
            _userRefreshStopTime = default(Instant);
        }

        /// <inheritdoc />
        public override void HandleScreenExiting(object sender, ScreenChangedEventArgs e)
        {
            // Only an exit from this screen tags the event; exits from other screens are ignored
            // here.
            if (e.Info.ScreenName == AUTHENTIFICATION)
            {
                LoadExitEvent();

                TagExitEvent(_exitEvent, e.Info.DestScreenName, null);

                Reset();
            }
        }

        public void HandlePageLaunched(OAuth2WebConnectionPageViewModel vm)
        {
            // Resetting on launch discards anything gathered during a visit whose exit was never
            // handled.
            Reset();

            FollowAnalytics.TagScreen(AUTHENTIFICATION);
        }

        public void HandleGoBack(OAuth2WebConnectionPageViewModel vm)
        {
            // Whichever handler runs last sets the exit action, so a later connection notification
            // overwrites Back.
            _exitEvent.ExitAction = "Back";
        }

        private double GetTimeElapsedInSeconds()
        {
            return FollowAnalytics.CurrentNavigationInfo.GetElapsedTime().ToTimeSpan().TotalSeconds;
        }

        /// <summary>
        /// Fills the exit event from the fields gathered during the visit; HandleScreenExiting runs
        /// it just before TagExitEvent.
        /// </summary>
        private void LoadExitEvent()
        {
            _exitEvent["A été en erreur"] = _errorOccured ? "Oui" : "Non";

            _exitEvent["Durée affichage webview"] = System.Math.Round(_pageLoadingDuration, 4);

            double totalTime = GetTimeElapsedInSeconds();
            // Share of total screen time spent loading the web view, as a percentage rounded to 4
            // decimals. Example: 1.5 s of loading out of 6 s gives 25. With totalTime 0 the double
            // division gives NaN or infinity rather than throwing.
            _exitEvent["Ratio affichage webview"] = System.Math.Round((_pageLoadingDuration * 1.0 / totalTime * 100), 4);

            // Null or empty typology values are reported as N/A.
            _exitEvent["Typologie"] = string.IsNullOrEmpty(_userTypologyCode) ? "N/A" : _userTypologyCode;
            _exitEvent["Typologie libellé"] = string.IsNullOrEmpty(_userTypologyLabel) ? "N/A" : _userTypologyLabel;

            _exitEvent["Categorie"] = FollowAnalyticsUserHelper.GetUserCategory(_userCategory);

            // Population is derived from the code, not from the label.
            _exitEvent["Population"] = FollowAnalyticsUserHelper.GetUserPopulation(_userTypologyCode);

            // Read at exit time, so it reflects whether the session is valid when the user leaves.
            _exitEvent["Connecté en sortie"] = _sessionManager.IsSessionValid() ? "Oui" : "Non";

            // Example: a start 10.0 s and a stop 12.5 s into the clock give 2.5.
            var valterenUserRefreshTime = _userRefreshStopTime
                                        .Minus(_userRefreshStartTime)
                                        .ToTimeSpan()
                                        .TotalSeconds;

            // Negative durations, from a refresh that started but never stopped, are reported as
            // 0.
            _exitEvent["Durée chargement données"] = valterenUserRefreshTime > 0 ?
                                                        valterenUserRefreshTime :
                                                        0;

            // Same percentage formula as the web view ratio: 2.5 s out of 10 s gives 25.
            var userLoadingTimeRatio = System.Math.Round(valterenUserRefreshTime / totalTime * 100, 4);
            _exitEvent["Ratio chargement données"] = userLoadingTimeRatio > 0 ?
                                                        userLoadingTimeRatio :
                                                        0;
        }


    }
}
