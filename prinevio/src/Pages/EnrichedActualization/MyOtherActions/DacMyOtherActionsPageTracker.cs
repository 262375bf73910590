/*
 * Reports user actions on the other-actions page to an analytics proxy, each under its own fixed
 * key, passing the view model along with each report. A page launch is sent as a screen view and
 * every other action as an event. The save report also carries a success flag, and the popup
 * report carries the popup result. Only PageLaunched and GoBackClicked are virtual.
 */
using SeldeTo.Analytics;
using prinevio.Sources.Pages.EnrichedActualization.MyOtherActions;

namespace prinevio.Sources.Pages.EnrichedActualization.MyOtherActions {
    public class DacMyOtherActionsPageTracker : IDacMyOtherActionsPageTracker {

        /// <summary>
        /// These public constants are the exact identifiers sent to the proxy.
        /// </summary>
        public const string PageLaunchedKey = "DacMyOtherActionsPageTracker.pageLaunched";
        public const string GoBackKey = "DacMyOtherActionsPageTracker.goBack";
        public const string ContinueClickedKey = "DacMyOtherActionsPageTracker.continueClicked";
        public const string AnswerSelectedKey = "DacMyOtherActionsPageTracker.answerSelected";
        public const string ConfidenceLevelSelectedKey = "DacMyOtherActionsPageTracker.confidenceLevelSelected";
        public const string OtherActionsSavedKey = "DacMyOtherActionsPageTracker.otherActionsSaved";
        public const string OtherActionsHadErrorKey = "DacMyOtherActionsPageTracker.otherActionsHadError";
        public const string BlockingErrorPopupClosedKey = "DacMyOtherActionsPageTracker.blockingErrorPopupClosed";

        private readonly IAnalyticsProxy _proxy;

        public DacMyOtherActionsPageTracker(IAnalyticsProxy proxy) {
            _proxy = proxy;
        }

        public virtual void PageLaunched(IDacMyOtherActionsViewModel vm) {
            // Sent as a screen view rather than an event, unlike the other methods.
            _proxy.Screen(PageLaunchedKey, vm);
        }

        public virtual void GoBackClicked(IDacMyOtherActionsViewModel vm) {
            _proxy.Event(GoBackKey, vm);
        }


        public void ContinueClicked(IDacMyOtherActionsViewModel vm) {
            _proxy.Event(ContinueClickedKey, vm);
        }

        public void AnswerSelected(IDacMyOtherActionsViewModel vm) {
            _proxy.Event(AnswerSelectedKey, vm);
        }

        public void ConfidenceLevelSelected(IDacMyOtherActionsViewModel vm) {
            _proxy.Event(ConfidenceLevelSelectedKey, vm);
        }

        /// <summary>
        /// The view model passes true after a completed save and false when the user exits without
        /// saving.
        /// </summary>
        public void OtherActionsSaved(IDacMyOtherActionsViewModel vm, bool success) {
            _proxy.Event(OtherActionsSavedKey, vm, success);
        }

        public void SaveOtherActionsHadError(IDacMyOtherActionsViewModel vm) {
            _proxy.Event(OtherActionsHadErrorKey, vm);
        }

        public void BlockingErrorPopupClosed(IDacMyOtherActionsViewModel vm, Sources.Services.EnrichedActualization.Popups.BlockingErrorPopupResult result) {
            // The popup result is forwarded so the chosen option is recorded with the event.
            _proxy.Event(BlockingErrorPopupClosedKey, vm, result);
        }
    }
}
