/*
 * Reports what the user does on the date-and-reason status update detail page to an analytics
 * proxy. A page launch goes out through Screen, and the help, cancel, back and next actions go out
 * through Event. Each call is keyed by one of the constant strings and carries the view model as
 * its only argument. Every method is virtual and just passes the call through, with nothing stored
 * or checked.
 */
using SeldeTo.Analytics;

namespace prinevio.Sources.Pages.StatusUpdate.Detail.DateAndReason
{
    public class StatusUpdateDateAndReasonDetailPageTracker
    {
        /// <summary>
        /// Every key starts with the class name, so each recorded item can be traced to this page.
        /// </summary>
        public const string PageLaunchedKey = "StatusUpdateDateAndReasonDetailPageTracker.pageLaunched";
        public const string HelpButtonClickedKey = "StatusUpdateDateAndReasonDetailPageTracker.helpButtonClicked";
        public const string CancelClickedKey = "StatusUpdateDateAndReasonDetailPageTracker.cancelClicked";
        public const string GoBackKey = "StatusUpdateDateAndReasonDetailPageTracker.goBack";
        public const string GoToNextPageKey = "StatusUpdateDateAndReasonDetailPageTracker.goToNextPage";

        /// <summary>
        /// The proxy is kept from construction and shared by all the reporting methods.
        /// </summary>
        private readonly IAnalyticsProxy _proxy;

        public StatusUpdateDateAndReasonDetailPageTracker(IAnalyticsProxy proxy)
        {
            _proxy = proxy;
        }

        public virtual void PageLaunched(StatusUpdateDateAndReasonDetailViewModel vm)
        {
            // This uses Screen rather than Event, so the launch is recorded as a page view rather
            // than an action.
            _proxy.Screen(PageLaunchedKey, new object[] { vm });
        }

        public virtual void HelpButtonClicked(StatusUpdateDateAndReasonDetailViewModel vm)
        {
            _proxy.Event(HelpButtonClickedKey, new object[] { vm });
        }

        public virtual void CancelClicked(StatusUpdateDateAndReasonDetailViewModel vm)
        {
            _proxy.Event(CancelClickedKey, new object[] { vm });
        }

        public virtual void GoBackClicked(StatusUpdateDateAndReasonDetailViewModel vm)
        {
            _proxy.Event(GoBackKey, new object[] { vm });
        }

        public virtual void GoToNextPage(StatusUpdateDateAndReasonDetailViewModel vm)
        {
            _proxy.Event(GoToNextPageKey, new object[] {vm});
        }
    }
}
