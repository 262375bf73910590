/*
 * Reports analytics for the status-change confirmation page through an injected proxy. A page
 * launch is sent as a screen view that carries the view model, and each button tap is sent as a
 * named event. The keys are public constants, each formed from the class name and the action.
 */
using SeldeTo.Analytics;

namespace prinevio.Sources.Pages.StatusChange.Declaration.Confirmation.Commons
{
    public class StatusChangeConfirmationCommonsPageTracker
    {
        public const string PageLaunchedKey = "StatusChangeConfirmationCommonsPageTracker.pageLaunched";
        public const string GoBackClickedKey = "StatusChangeConfirmationCommonsPageTracker.goBackClicked";
        public const string EndClickedKey = "StatusChangeConfirmationCommonsPageTracker.endClicked";
        public const string UploadAttachmentClickedKey = "StatusChangeConfirmationCommonsPageTracker.uploadAttachmentClicked";

        private readonly IAnalyticsProxy _proxy;

        public StatusChangeConfirmationCommonsPageTracker(IAnalyticsProxy proxy)
        {
            _proxy = proxy;
        }

        /// <summary>
        /// The view model calls this on every page appearance, so each repeated visit produces
        /// another screen report.
        /// </summary>
        public virtual void PageLaunched(StatusChangeConfirmationCommonsViewModel vm)
        {
            _proxy.Screen(PageLaunchedKey, vm);
        }

        public virtual void GoBackClicked()
        {
            _proxy.Event(GoBackClickedKey);
        }

        public virtual void EndClicked()
        {
            _proxy.Event(EndClickedKey);
        }


        public virtual void UploadAttachmentClicked()
        {
            _proxy.Event(UploadAttachmentClickedKey);
        }
    }
}
