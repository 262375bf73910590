/*
 * Reports analytics for the absence introduction page through an injected proxy. A screen view
 * carrying the view model is sent when the page launches, and plain named events are sent for the
 * back and continue clicks.
 */
using SeldeTo.Analytics;

namespace prinevio.Sources.Pages.StatusChange.Declaration.Detail.Absence.Introduction
{
    public class StatusChangeAbsenceIntroductionPageTracker
    {
        public const string PageLaunchedKey = "StatusChangeAbsenceIntroductionPageTracker.pageLaunched";
        public const string GoBackClickedKey = "StatusChangeAbsenceIntroductionPageTracker.goBackClicked";
        public const string ContinueClickedKey = "StatusChangeAbsenceIntroductionPageTracker.continueClicked";

        private readonly IAnalyticsProxy _proxy;

        public StatusChangeAbsenceIntroductionPageTracker(IAnalyticsProxy proxy)
        {
            _proxy = proxy;
        }

        /// <summary>
        /// Only this method is virtual, so a subclass or test double can replace the screen report
        /// while the two click events stay fixed.
        /// </summary>
        public virtual void PageLaunched(StatusChangeAbsenceIntroductionViewModel vm)
        {
            _proxy.Screen(PageLaunchedKey, vm);
        }

        public void GoBackClicked()
        {
            _proxy.Event(GoBackClickedKey);
        }

        public void ContinueClicked()
        {
            _proxy.Event(ContinueClickedKey);
        }
    }
}
