/*
 * Records a FollowAnalytics exit event for the compensation debts screen. Initialize registers the
 * launch and back handlers and creates a fresh event. Launching the page resets the event again
 * and tags the screen. Back fills in the exit action and the debt count. On exit from this screen,
 * the event is tagged with the destination and then replaced, so the next visit starts empty.
 */
using prinevio.Sources.Pages.Compensation.Debts;
using SeldeTo.Analytics.Navigation;
using SeldeTo.Analytics.Providers.FollowAnalytics;

namespace prinevio.Sources.Analytics.Compensation.Debts
{
    public class FollowCompensationDebtsAnalyticsConfigurer : BaseFollowAnalyticsConfigurer<CompensationDebtsViewModel>
    {
        public const string INDEMNISATION_DEBTS = "Trop-perçus";
        /// <summary>
        /// Same text as the screen name, used here as the event name.
        /// </summary>
        public const string EVT_ON_LEAVING = "Trop-perçus";

        private FollowAnalyticsEvent _exitEvent;

        public FollowCompensationDebtsAnalyticsConfigurer(IFollowAnalyticsFacade followAnalytics) : base(followAnalytics)
        {
        }

        public override void Initialize()
        {
            base.Initialize();
            RegisterScreen(CompensationDebtsPageTracker.PageLaunchedKey, HandlePageLaunched);
            RegisterEvent(CompensationDebtsPageTracker.GoBackButtonClickedKey, HandleGoBack);
            Reset();
        }

        private void Reset()
        {
            _exitEvent = new FollowAnalyticsEvent(EVT_ON_LEAVING);
        }

        public override void HandleScreenExiting(object sender, ScreenChangedEventArgs e)
        {
            // Exits from other screens are ignored; the source name must equal
            // INDEMNISATION_DEBTS.
            if (e.Info.ScreenName != INDEMNISATION_DEBTS) return;

            TagExitEvent(_exitEvent, e.Info.DestScreenName);
            Reset();
        }

        public void HandlePageLaunched(CompensationDebtsViewModel vm)
        {
            Reset();
            FollowAnalytics.TagScreen(INDEMNISATION_DEBTS);
        }

        public void HandleGoBack(CompensationDebtsViewModel vm)
        {
            _exitEvent.ExitAction = "Back";
            // A null Debts list is reported as 0 instead of throwing.
            _exitEvent["Nombre de trop-perçus"] = vm.Debts != null ? vm.Debts.Count : 0;
        }
    }
}
