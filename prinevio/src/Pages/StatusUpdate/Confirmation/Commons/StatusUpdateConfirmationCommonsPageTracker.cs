/*
 * Reports user actions on the confirmation page to an analytics proxy, each under a fixed key made
 * from the class name plus a suffix. The page launch is sent as a screen view and every other
 * action as an event, and in each case the view model is passed along.
 */
using SeldeTo.Analytics;

namespace prinevio.Sources.Pages.StatusUpdate.Confirmation.Commons
{
    public class StatusUpdateConfirmationCommonsPageTracker : IStatusUpdateConfirmationCommonsPageTracker
    {
        public const string PageLaunchedKey = nameof(StatusUpdateConfirmationCommonsPageTracker) + ".pageLaunched";
        public const string NextButtonClickedKey = nameof(StatusUpdateConfirmationCommonsPageTracker) + ".nextButtonClicked";
        public const string EndButtonClickedKey = nameof(StatusUpdateConfirmationCommonsPageTracker) + ".endButtonClicked";
        public const string PdfButtonClickedKey = nameof(StatusUpdateConfirmationCommonsPageTracker) + ".pdfButtonClicked";
        public const string GoBackKey = nameof(StatusUpdateConfirmationCommonsPageTracker) + ".goBack";

        private readonly IAnalyticsProxy _proxy;

        public StatusUpdateConfirmationCommonsPageTracker(IAnalyticsProxy proxy)
        {
            _proxy = proxy;
        }

        /// <summary>
        /// Unlike the other four methods, this one goes through Screen rather than Event. All
        /// methods are virtual, so a subclass can replace any single report.
        /// </summary>
        public virtual void PageLaunched(IStatusUpdateConfirmationCommonsViewModel vm)
        {
            _proxy.Screen(PageLaunchedKey, vm);
        }
        public virtual void NextButtonClicked(IStatusUpdateConfirmationCommonsViewModel vm)
        {
            _proxy.Event(NextButtonClickedKey, vm);
        }
        public virtual void EndButtonClicked(IStatusUpdateConfirmationCommonsViewModel vm)
        {
            _proxy.Event(EndButtonClickedKey, vm);
        }
        public virtual void PdfButtonClicked(IStatusUpdateConfirmationCommonsViewModel vm)
        {
            _proxy.Event(PdfButtonClickedKey, vm);
        }
        public virtual void GoBackClicked(IStatusUpdateConfirmationCommonsViewModel vm)
        {
            _proxy.Event(GoBackKey, vm);
        }
    }
}
