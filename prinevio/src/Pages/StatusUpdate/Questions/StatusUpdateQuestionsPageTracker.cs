/*
 * Reports user actions on the status update questions page to an analytics proxy, sending one
 * fixed key together with the page's view model for each action. Page launch is reported as a
 * screen view, while popup choices and moving on are reported as events. The tracker keeps no
 * state beyond the proxy, so its methods can be called in any order and any number of times.
 */
using SeldeTo.Analytics;

namespace prinevio.Sources.Pages.StatusUpdate.Questions
{
    public class StatusUpdateQuestionsPageTracker
    {
        /// <summary>
        /// Each key is the class name plus the action. The keys are public, so other code can match
        /// the exact strings sent.
        /// </summary>
        public const string PageLaunchedKey = "StatusUpdateQuestionsPageTracker.pageLaunched";
        public const string CancelPopupShowedKey = "StatusUpdateQuestionsPageTracker.cancelPopupShowed";
        public const string CancelPopupCanceledKey = "StatusUpdateQuestionsPageTracker.cancelPopupCanceled";
        public const string CancelPopupConfirmedKey = "StatusUpdateQuestionsPageTracker.cancelPopupConfirmed";
        public const string BackPopupShowedKey = "StatusUpdateQuestionsPageTracker.backPopupShowed";
        public const string BackPopupCanceledKey = "StatusUpdateQuestionsPageTracker.backPopupCanceled";
        public const string BackPopupConfirmedKey = "StatusUpdateQuestionsPageTracker.backPopupConfirmed";
        public const string GoToNextPageKey = "StatusUpdateQuestionsPageTracker.goToNextPage";

        private readonly IAnalyticsProxy _proxy;

        /// <summary>
        /// The proxy is not null-checked, so a null one fails only when the first tracking method
        /// runs.
        /// </summary>
        public StatusUpdateQuestionsPageTracker(IAnalyticsProxy proxy)
        {
            _proxy = proxy;
        }

        public virtual void PageLaunched(StatusUpdateQuestionsViewModel vm)
        {
            // Only the launch goes through Screen; every other method calls Event.
            _proxy.Screen(PageLaunchedKey, vm);
        }

        /// <summary>
        /// All tracking methods are virtual, so a subclass can override any one of them separately.
        /// </summary>
        public virtual void CancelPopupShowed(StatusUpdateQuestionsViewModel vm)
        {
            _proxy.Event(CancelPopupShowedKey, vm);
        }

        public virtual void CancelPopupCanceled(StatusUpdateQuestionsViewModel vm)
        {
            _proxy.Event(CancelPopupCanceledKey, vm);
        }

        public virtual void CancelPopupConfirmed(StatusUpdateQuestionsViewModel vm)
        {
            _proxy.Event(CancelPopupConfirmedKey, vm);
        }

        public virtual void BackPopupShowed(StatusUpdateQuestionsViewModel vm)
        {
            _proxy.Event(BackPopupShowedKey, vm);
        }

        public virtual void BackPopupCanceled(StatusUpdateQuestionsViewModel vm)
        {
            _proxy.Event(BackPopupCanceledKey, vm);
        }

        public virtual void BackPopupConfirmed(StatusUpdateQuestionsViewModel vm)
        {
            _proxy.Event(BackPopupConfirmedKey, vm);
        }

        public virtual void GoToNextPage(StatusUpdateQuestionsViewModel vm)
        {
            _proxy.Event(GoToNextPageKey, vm);
        }
    }
}
