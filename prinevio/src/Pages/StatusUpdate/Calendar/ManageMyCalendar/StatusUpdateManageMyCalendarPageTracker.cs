/*
 * Forwards user actions on the calendar-management page to an analytics proxy, each under its own
 * constant key prefixed with the class name. The page launch goes through Screen, while button
 * clicks and closing the tips go through Event. Every call passes the view model along, and the
 * two add buttons also pass the new checked state.
 */
using SeldeTo.Analytics;

namespace prinevio.Sources.Pages.StatusUpdate.Calendar.ManageMyCalendar
{
    public class StatusUpdateManageMyCalendarPageTracker
    {
        public const string PageLaunchedKey            = "StatusUpdateManageMyCalendarPageTracker.pageLaunched";
        public const string AddAllCalendarButtonClickedKey = "StatusUpdateManageMyCalendarPageTracker.addAllCalendarButtonClicked";
        public const string AddOneMonthButtonClickedKey = "StatusUpdateManageMyCalendarPageTracker.addOneMonthButtonClicked";
        public const string GoBackClickedKey = "StatusUpdateManageMyCalendarPageTracker.goBackClicked";
        public const string TipsClosedKey = "StatusUpdateManageMyCalendarPageTracker.tipsClosed";

        private readonly IAnalyticsProxy _proxy;

        public StatusUpdateManageMyCalendarPageTracker(IAnalyticsProxy proxy)
        {
            _proxy = proxy;
        }

        /// <summary>
        /// The page launch is the only call sent as a screen view; the other four are sent as
        /// events.
        /// </summary>
        public virtual void PageLaunched(StatusUpdateManageMyCalendarViewModel vm)
        {
            _proxy.Screen(PageLaunchedKey, vm);
        }

        /// <summary>
        /// isChecked is the state the user is switching to. The view model computes it and reports
        /// it here before the calendar update runs.
        /// </summary>
        public virtual void AddAllCalendarButtonClicked(StatusUpdateManageMyCalendarViewModel vm, bool isChecked)
        {
            _proxy.Event(AddAllCalendarButtonClickedKey, vm, isChecked);
        }

        public virtual void AddOneMonthButtonClicked(StatusUpdateManageMyCalendarViewModel vm, bool isChecked)
        {
            _proxy.Event(AddOneMonthButtonClickedKey, vm, isChecked);
        }

        public virtual void GoBackClicked(StatusUpdateManageMyCalendarViewModel vm)
        {
            _proxy.Event(GoBackClickedKey, vm);
        }

        public virtual void TipsClosed(StatusUpdateManageMyCalendarViewModel vm)
        {
            _proxy.Event(TipsClosedKey, vm);
        }
    }
}
