/*
 * Tracks in FollowAnalytics the screen shown to badly logged users. Launching the page tags the
 * screen, and the back button sets the exit action to Fermer. Leaving the screen tags the exit
 * event with its destination and then replaces it.
 */
using SeldeTo.Analytics.Navigation;
using SeldeTo.Analytics.Providers.FollowAnalytics;
using prinevio.Sources.Pages.Login.Valteren.UnmanagedUserType;

namespace prinevio.Sources.Analytics.Login.Valteren.UnmanagedUserType
{
    public class FollowUnmanagedUsersAnalyticsConfigurer : BaseFollowAnalyticsConfigurer<UnmanagedUsersPageViewModel>
    {
        public const string SCREEN = "Accueil population mal logguée";
        public const string EVENT = SCREEN;

        private FollowAnalyticsEvent _exitEvent;

        public FollowUnmanagedUsersAnalyticsConfigurer(IFollowAnalyticsFacade followAnalytics)
         : base(followAnalytics)
        {

        }

        public override void Initialize()
        {
            base.Initialize();

            RegisterScreen("UnmanagedUsersPageTracker.pageLaunched",
                           HandlePageLaunched);

            RegisterEvent("UnmanagedUsersPageTracker.goBackButtonClicked",
                          HandleGoBackClicked);

            // Creates the first event before any back click can set its exit action.
            ResetEvent();
        }

        private void ResetEvent()
        {
            _exitEvent = new FollowAnalyticsEvent(SCREEN);
        }

        public override void HandleScreenExiting(object sender, ScreenChangedEventArgs e)
        {
            if (e.Info.ScreenName == SCREEN)
            {
                TagExitEvent(_exitEvent, e.Info.DestScreenName, null);

                ResetEvent();
            }
        }

        private void HandlePageLaunched(UnmanagedUsersPageViewModel vm)
        {
            // Unlike the other Follow configurers here, launch does not reset the event; only an
            // exit from this screen does.
            FollowAnalytics.TagScreen(SCREEN);
        }

        private void HandleGoBackClicked(UnmanagedUsersPageViewModel vm)
        {
            _exitEvent.ExitAction = "Fermer";
        }
    }
}
