/*
 * Tracks in FollowAnalytics the registration incitation screen shown to removed users. Launching
 * the page resets the exit event and tags the screen. The back and website buttons set the exit
 * action, and the website button also reports the opened URL. When this screen is exited, the
 * event is tagged with the destination screen and replaced by a fresh one.
 */
using prinevio.Sources.Analytics.OpenUrlInApp;
using SeldeTo.Analytics.Navigation;
using SeldeTo.Analytics.Providers.FollowAnalytics;
using prinevio.Sources.Pages.Login.Valteren.UnmanagedUserType;

namespace prinevio.Sources.Analytics.Login.Valteren.UnmanagedUserType
{
    public class FollowRegisterIncitationAnalyticsConfigurer : BaseFollowAnalyticsConfigurer<RemovedUsersPageViewModel>
    {
        public const string SCREEN = "Incitation inscription";

        public const string EVT_ON_LEAVING = SCREEN;

        /// <summary>
        /// Receives a separate URL-opened notification when the website button is clicked.
        /// </summary>
        private readonly OpenUrlTracker _openUrlTracker;

        private FollowAnalyticsEvent _exitEvent;

        public FollowRegisterIncitationAnalyticsConfigurer(IFollowAnalyticsFacade followAnalytics,
                                                           OpenUrlTracker openUrlTracker)
            : base(followAnalytics)
        {
            _openUrlTracker = openUrlTracker;
        }

        public override void Initialize()
        {
            base.Initialize();

            RegisterScreen("RemovedUsersPageTracker.pageLaunched",
                           HandlePageLaunched);

            RegisterEvent("RemovedUsersPageTracker.goBackButtonClicked",
                          HandleGoBack);

            RegisterEvent("RemovedUsersPageTracker.webSiteButtonClicked",
                          HandleWebSiteButtonClicked);

            Reset();
        }

        private void Reset()
        {
            // Replacing the event keeps a previous visit's exit action from carrying over.
            _exitEvent = new FollowAnalyticsEvent(SCREEN);
        }

        public override void HandleScreenExiting(object sender, ScreenChangedEventArgs e)
        {
            // Exits from any other screen are ignored.
            if (e.Info.ScreenName == SCREEN)
            {
                TagExitEvent(_exitEvent, e.Info.DestScreenName, null);

                Reset();
            }
        }

        public void HandlePageLaunched(RemovedUsersPageViewModel vm)
        {
            // Reset here as well, in case the previous visit ended without an exit notification.
            Reset();

            FollowAnalytics.TagScreen(SCREEN);
        }

        public void HandleGoBack(RemovedUsersPageViewModel vm)
        {
            LoadExitEvent("Fermer");
        }

        public void HandleWebSiteButtonClicked(RemovedUsersPageViewModel vm)
        {
            LoadExitEvent("Visiter PE.fr");

            _openUrlTracker.UrlOpened("Accueil Population PE Web");
        }

        private void LoadExitEvent(string outputAction)
        {
            _exitEvent.ExitAction = outputAction;
        }
    }
}
