/*
 * Sends analytics for the special situations page through an IAnalyticsProxy. The page launch is
 * reported as a screen view, and every other user action or save outcome is reported as an event.
 * Each method passes a fixed key constant together with the page's view model, and two of them
 * also pass a popup result or a success flag.
 */
using prinevio.Sources.Model.EnrichedActualization.Declaration;
using prinevio.Sources.Services.EnrichedActualization.Popups;
using SeldeTo.Analytics;

namespace prinevio.Sources.Pages.EnrichedActualization.SpecialSituations
{
    public class DacSpecialSituationsPageTracker : IDacSpecialSituationsPageTracker
    {
        /// <summary>
        /// Each key is the class name, a dot and the action name, and it is the only identifier
        /// attached to the event sent to the proxy.
        /// </summary>
        public const string PageLaunchedKey = "DacSpecialSituationsPageTracker.pageLaunched";

        public const string GoBackKey = "DacSpecialSituationsPageTracker.goBack";

        public const string ContinueClickedKey = "DacSpecialSituationsPageTracker.continueClicked";

        public const string ClosePopupSaveAndQuitClickedKey = "DacSpecialSituationsPageTracker.closePopupSaveAndQuitClicked";

        public const string ClosePopupQuitWithoutSavingClickedKey = "DacSpecialSituationsPageTracker.closePopupQuitWithoutSavingClicked";

        public const string ClosePopupCloseClickedKey = "DacSpecialSituationsPageTracker.closePopupCloseClicked";

        public const string BlockingErrorPopupClosedKey = "DacSpecialSituationsPageTracker.blockingErrorPopupClosed";

        public const string SpecialSituationsSavedKey = "DacSpecialSituationsPageTracker.specialSituationsSaved";

        public const string SpecialSituationsHadErrorKey = "DacSpecialSituationsPageTracker.specialSituationsHadError";

        /// <summary>
        /// This is the only destination for all tracking calls; the tracker holds no other state.
        /// </summary>
        private readonly IAnalyticsProxy _proxy;

        public DacSpecialSituationsPageTracker(IAnalyticsProxy proxy)
        {
            _proxy = proxy;
        }

        /// <summary>
        /// Only this method calls Screen instead of Event, so the launch is recorded as a screen
        /// view. It and GoBackClicked are the only virtual members, so a subclass can override just
        /// these two.
        /// </summary>
        public virtual void PageLaunched(IDacSpecialSituationsViewModel vm)
        {
            _proxy.Screen(PageLaunchedKey, vm);
        }

        public virtual void GoBackClicked(IDacSpecialSituationsViewModel vm)
        {
            _proxy.Event(GoBackKey, vm);
        }

        public void ContinueClicked(IDacSpecialSituationsViewModel vm)
        {
            _proxy.Event(ContinueClickedKey, vm);
        }

        public void ClosePopupSaveAndQuitClicked(IDacSpecialSituationsViewModel vm)
        {
            _proxy.Event(ClosePopupSaveAndQuitClickedKey, vm);
        }

        public void ClosePopupQuitWithoutSavingClicked(IDacSpecialSituationsViewModel vm)
        {
            _proxy.Event(ClosePopupQuitWithoutSavingClickedKey, vm);
        }

        public void ClosePopupCloseClicked(IDacSpecialSituationsViewModel vm)
        {
            _proxy.Event(ClosePopupCloseClickedKey, vm);
        }

        /// <summary>
        /// The popup's result is sent as an extra payload next to the view model.
        /// </summary>
        public void BlockingErrorPopupClosed(IDacSpecialSituationsViewModel vm, BlockingErrorPopupResult result)
        {
            _proxy.Event(BlockingErrorPopupClosedKey, vm, result);
        }

        /// <summary>
        /// The view model passes true once a save goes through, and false when the user leaves
        /// without saving after a save error.
        /// </summary>
        public void SpecialSituationsSaved(IDacSpecialSituationsViewModel vm, bool success)
        {
            _proxy.Event(SpecialSituationsSavedKey, vm, success);
        }

        /// <summary>
        /// The event is reported under SpecialSituationsHadErrorKey, so the method name and the key
        /// name differ.
        /// </summary>
        public void SaveSpecialSituationsHadError(IDacSpecialSituationsViewModel vm)
        {
            _proxy.Event(SpecialSituationsHadErrorKey, vm);
        }
    }
}
