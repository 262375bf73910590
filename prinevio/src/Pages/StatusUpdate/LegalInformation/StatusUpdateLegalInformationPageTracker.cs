/*
 * Reports the legal-information step of the status update flow to analytics. Each method passes
 * one fixed key and the calling view model to the injected proxy. Page launches go through the
 * proxy's Screen call, and every user action goes through its Event call.
 */
using SeldeTo.Analytics;
using prinevio.Sources.Pages.StatusUpdate.LegalInformation;

namespace prinevio.Sources.Pages.StatusUpdate.LegalInformation
{
    public class StatusUpdateLegalInformationPageTracker
    {
        /// <summary>
        /// Each key is the class name followed by the action name. The key and the view model are
        /// the only values the proxy receives.
        /// </summary>
        public const string PageLaunchedKey = "StatusUpdateLegalInformationPageTracker.pageLaunched";
        public const string CancelClickedKey = "StatusUpdateLegalInformationPageTracker.cancelClicked";
        public const string GoBackKey = "StatusUpdateLegalInformationPageTracker.goBack";
        public const string GoToNextPageKey = "StatusUpdateLegalInformationPageTracker.goToNextPage";
        public const string EditStatusUpdatePopupShowedKey = "StatusUpdateLegalInformationPageTracker.editStatusUpdatePopupShowed";

        private readonly IAnalyticsProxy _proxy;
        public enum UpdateStatus { Normal, Closed, ProcessedOrDone, NotPossible }

        /// <summary>
        /// The proxy is stored once, and every tracking method calls it directly with no other
        /// state involved.
        /// </summary>
        public StatusUpdateLegalInformationPageTracker(IAnalyticsProxy proxy)
        {
            _proxy = proxy;
        }

        /// <summary>
        /// Every tracking method is virtual, so a subclass can change what gets reported. The whole
        /// view model is passed as the payload.
        /// </summary>
        public virtual void PageLaunched(StatusUpdateLegalInformationViewModel vm)
        {
            _proxy.Screen(PageLaunchedKey, vm);
        }

        public virtual void CancelClicked(StatusUpdateLegalInformationViewModel vm)
        {
            _proxy.Event(CancelClickedKey, vm);
        }

        public virtual void GoBackClicked(StatusUpdateLegalInformationViewModel vm)
        {
            _proxy.Event(GoBackKey, vm);
        }

        public virtual void GoToNextPage(StatusUpdateLegalInformationViewModel vm)
        {
            _proxy.Event(GoToNextPageKey, vm);
        }

        public virtual void EditStatusUpdatePopupShowed(StatusUpdateLegalInformationViewModel vm)
        {
            _proxy.Event(EditStatusUpdatePopupShowedKey, vm);
        }

    }
}
