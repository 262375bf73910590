/*
 * Reports the retirement departure step to analytics: a screen when the page launches and events
 * for the back and continue taps. Each call uses its own key constant and passes the view model as
 * context.
 */
using SeldeTo.Analytics;

namespace prinevio.Sources.Pages.StatusChange.Declaration.Detail.RetirementDeparture
{
    public class StatusChangeRetirementDepartureDeclarationPageTracker
    {
        /// <summary>
        /// Keys are prefixed with the class name, so they stay distinct from other trackers' keys.
        /// </summary>
        public const string PageLaunchedKey = "StatusChangeRetirementDepartureDeclarationPageTracker.pageLaunched";
        public const string GoBackClickedKey = "StatusChangeRetirementDepartureDeclarationPageTracker.goBackClicked";
        public const string ContinueClickedKey = "StatusChangeRetirementDepartureDeclarationPageTracker.continueClicked";

        private readonly IAnalyticsProxy _proxy;

        public StatusChangeRetirementDepartureDeclarationPageTracker(IAnalyticsProxy proxy)
        {
            _proxy = proxy;
        }

        /// <summary>
        /// Launch is reported as a screen; the two taps below are reported as events.
        /// </summary>
        public virtual void PageLaunched(StatusChangeRetirementDepartureDeclarationViewModel vm)
        {
            _proxy.Screen(PageLaunchedKey, vm);
        }

        public virtual void GoBackClicked(StatusChangeRetirementDepartureDeclarationViewModel vm)
        {
            _proxy.Event(GoBackClickedKey, vm);
        }

        public virtual void ContinueClicked(StatusChangeRetirementDepartureDeclarationViewModel vm)
        {
            _proxy.Event(ContinueClickedKey, vm);
        }
    }
}
