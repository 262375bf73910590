/*
 * Reports user actions on the status-update calendar list page to the analytics proxy. Each method
 * forwards one fixed key. The page launch goes out as a screen view and the rest as events. Every
 * call except the notification click also passes the view model.
 */
using SeldeTo.Analytics;

namespace prinevio.Sources.Pages.StatusUpdate.Calendar.List
{
    public class StatusUpdateCalendarListPageTracker
    {
        /// <summary>
        /// Each key starts with the class name, which keeps these keys apart from other pages'
        /// keys.
        /// </summary>
        public const string PageLaunchedKey = "StatusUpdateCalendarListPageTracker.pageLaunched";
        public const string NotifClickedKey = "StatusUpdateCalendarListPageTracker.notifClicked";
        public const string GoBackClickedKey = "StatusUpdateCalendarListPageTracker.goBackClicked";
        public const string TipsClosedKey = "StatusUpdateCalendarListPageTracker.tipsClosed";
        public const string AddToCalendarClickedKey = "StatusUpdateCalendarListPageTracker.addToCalendarClicked";
        private readonly IAnalyticsProxy _proxy;

        public StatusUpdateCalendarListPageTracker(IAnalyticsProxy proxy)
        {
            _proxy = proxy;
        }

        public virtual void PageLaunched(StatusUpdateCalendarListViewModel vm)
        {
            _proxy.Screen(PageLaunchedKey, vm);
        }

        /// <summary>
        /// This is the only event sent without the view model.
        /// </summary>
        public virtual void NotifClicked()
        {
            _proxy.Event(NotifClickedKey);
        }

        public virtual void GoBackClicked(StatusUpdateCalendarListViewModel vm)
        {
            _proxy.Event(GoBackClickedKey, vm);
        }

        public virtual void TipsClosed(StatusUpdateCalendarListViewModel vm)
        {
            _proxy.Event(TipsClosedKey, vm);
        }

        public virtual void AddToCalendarClicked(StatusUpdateCalendarListViewModel vm)
        {
            _proxy.Event(AddToCalendarClickedKey, vm);
        }
    }
}
