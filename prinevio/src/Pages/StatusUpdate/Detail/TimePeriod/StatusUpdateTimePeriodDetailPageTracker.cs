/*
 * Sends the user's actions on the time-period detail page to an analytics proxy, each under its
 * own constant key and with the view model passed in; the launch is sent as a screen view and the
 * other four actions as events.
 */
using SeldeTo.Analytics;

namespace prinevio.Sources.Pages.StatusUpdate.Detail.TimePeriod
{
    public class StatusUpdateTimePeriodDetailPageTracker
    {
        /// <summary>
        /// These are public constants, so code outside this class can use the same key strings.
        /// </summary>
        public const string PageLaunchedKey = "StatusUpdateTimePeriodDetailPageTracker.pageLaunched";
        public const string HelpButtonClickedKey = "StatusUpdateTimePeriodDetailPageTracker.helpButtonClicked";
        public const string CancelClickedKey = "StatusUpdateTimePeriodDetailPageTracker.cancelClicked";
        public const string GoBackKey = "StatusUpdateTimePeriodDetailPageTracker.goBack";
        public const string GoToNextPageKey = "StatusUpdateTimePeriodDetailPageTracker.goToNextPage";

        /// <summary>
        /// Given to the constructor and used by every method below.
        /// </summary>
        private readonly IAnalyticsProxy _proxy;

        public StatusUpdateTimePeriodDetailPageTracker(IAnalyticsProxy proxy)
        {
            _proxy = proxy;
        }

        /// <summary>
        /// This is the only method that calls Screen rather than Event.
        /// </summary>
        public virtual void PageLaunched(StatusUpdateTimePeriodDetailViewModel vm)
        {
            _proxy.Screen(PageLaunchedKey, vm);
        }

        public virtual void HelpButtonClicked(StatusUpdateTimePeriodDetailViewModel vm)
        {
            _proxy.Event(HelpButtonClickedKey, vm);
        }

        public virtual void CancelClicked(StatusUpdateTimePeriodDetailViewModel vm)
        {
            _proxy.Event(CancelClickedKey, vm);
        }

        public virtual void GoBackClicked(StatusUpdateTimePeriodDetailViewModel vm)
        {
            _proxy.Event(GoBackKey, vm);
        }

        public virtual void GoToNextPage(StatusUpdateTimePeriodDetailViewModel vm)
        {
            _proxy.Event(GoToNextPageKey, vm);
        }
    }
}
