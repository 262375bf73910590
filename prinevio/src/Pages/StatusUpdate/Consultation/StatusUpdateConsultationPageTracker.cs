/*
 * Forwards user interactions on the status update consultation page to the analytics proxy, each
 * tagged with its own key and with the page's view model as context. Only the page launch is sent
 * as a screen call; every other method sends an event. The methods are virtual, so a subclass can
 * override any of them.
 */
using SeldeTo.Analytics;

namespace prinevio.Sources.Pages.StatusUpdate.Consultation
{
    public class StatusUpdateConsultationPageTracker
    {
        /// <summary>
        /// Each key is this class's name, a dot and an action name. Editing a constant changes the
        /// name reported to analytics.
        /// </summary>
        public const string PageLaunchedKey = "StatusUpdateConsultationPageTracker.pageLaunched";
        public const string EditClickedKey = "StatusUpdateConsultationPageTracker.editClicked";
        public const string ContinueClickedKey = "StatusUpdateConsultationPageTracker.continueClicked";
        public const string ReportAnIssueClickedKey = "StatusUpdateConsultationPageTracker.reportAnIssueClicked";
        public const string OpenSummaryPdfClickedKey = "StatusUpdateConsultationPageTracker.openSummaryPdfClicked";
        public const string PeriodShowedKey = "StatusUpdateConsultationPageTracker.periodShowed";
        public const string GoToAttachmentButtonClickedKey = "StatusUpdateConsultationPageTracker.goToAttachmentButtonClicked";
        public const string GoBackKey = "StatusUpdateConsultationPageTracker.goBack";
        public const string GoBackBottomButtonClickedKey = "StatusUpdateConsultationPageTracker.goBackBottomButtonClicked";

        /// <summary>
        /// Set once in the constructor and used by every tracking method.
        /// </summary>
        private readonly IAnalyticsProxy _proxy;


        public StatusUpdateConsultationPageTracker(IAnalyticsProxy proxy)
        {
            _proxy = proxy;
        }

        public virtual void PageLaunched(
            StatusUpdateConsultationViewModel vm)
        {
            // A screen call, unlike the other methods, so the launch is recorded as a page view
            // rather than an interaction.
            _proxy.Screen(PageLaunchedKey, vm);
        }

        public virtual void EditClicked(
            StatusUpdateConsultationViewModel vm)
        {
            _proxy.Event(EditClickedKey, vm);
        }

        public virtual void ContinueStatusUpdateClicked(
            StatusUpdateConsultationViewModel vm)
        {
            _proxy.Event(ContinueClickedKey, vm);
        }

        public virtual void ReportAnIssueClicked(
            StatusUpdateConsultationViewModel vm)
        {
            _proxy.Event(ReportAnIssueClickedKey, vm);
        }

        public virtual void OpenSummaryPdfClicked(
            StatusUpdateConsultationViewModel vm)
        {
            _proxy.Event(OpenSummaryPdfClickedKey, vm);
        }

        public virtual void PeriodShowed(
            StatusUpdateConsultationViewModel vm)
        {
            _proxy.Event(PeriodShowedKey, vm);
        }

        public virtual void GoToAttachmentButtonClicked(
            StatusUpdateConsultationViewModel vm)
        {
            _proxy.Event(GoToAttachmentButtonClickedKey, vm);
        }
        /// <summary>
        /// The view model calls this from its GoBack override. The bottom button goes through
        /// EditOrBackCommand and is reported by GoBackBottomButtonClicked instead, so the two exits
        /// are counted apart.
        /// </summary>
        public virtual void GoBackClicked(
            StatusUpdateConsultationViewModel vm)
        {
            _proxy.Event(GoBackKey, vm);
        }
        public virtual void GoBackBottomButtonClicked(
            StatusUpdateConsultationViewModel vm)
        {
            _proxy.Event(GoBackBottomButtonClickedKey, vm);
        }
    }
}
