/*
 * Sends analytics for a return-to-work declaration page through an injected proxy: a screen view
 * when the page launches, and an event carrying the view model when the user goes back or
 * continues.
 */
using SeldeTo.Analytics;

namespace prinevio.Sources.Pages.StatusChange.Declaration.Detail.ReturnToWork
{
    public class StatusChangeReturnToWorkDeclarationPageTracker
    {
        /// <summary>
        /// These keys are public constants, so callers can match the names that the proxy receives.
        /// </summary>
        public const string PageLaunchedKey = "StatusChangeReturnToWorkDeclarationPageTracker.pageLaunched";
        public const string GoBackClickedKey = "StatusChangeReturnToWorkDeclarationPageTracker.goBackClicked";
        public const string ContinueClickedKey = "StatusChangeReturnToWorkDeclarationPageTracker.continueClicked";

        private readonly IAnalyticsProxy _proxy;

        public StatusChangeReturnToWorkDeclarationPageTracker(IAnalyticsProxy proxy)
        {
            _proxy = proxy;
        }

        /// <summary>
        /// These methods are virtual, so a subclass or mock can replace the proxy calls.
        /// </summary>
        public virtual void PageLaunched()
        {
            _proxy.Screen(PageLaunchedKey);
        }
        public virtual void GoBackClicked(StatusChangeReturnToWorkDeclarationViewModel vm)
        {
            // The whole view model goes to the proxy as the event payload.
            _proxy.Event(GoBackClickedKey,vm);
        }
        public virtual void ContinueClicked(StatusChangeReturnToWorkDeclarationViewModel vm)
        {
            _proxy.Event(ContinueClickedKey, vm);
        }
    }
}
