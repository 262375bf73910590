/*
 * Records analytics for an activities page by passing a fixed string key to the injected analytics
 * proxy. PageLaunched reports a screen view and every other method reports an event, usually along
 * with the view model and sometimes with one more value. The class keeps no state beyond the
 * proxy, so its methods can be called in any order.
 */
using SeldeTo.Analytics;
using prinevio.Sources.Services.EnrichedActualization.Popups;

namespace prinevio.Sources.Pages.EnrichedActualization.MyActivities
{
    public class DacMyActivitiesPageTracker : IDacMyActivitiesPageTracker
    {
        /// <summary>
        /// Each key starts with the class name. Because it is a public const, its value is copied
        /// into any assembly that references it, so changing it means rebuilding those assemblies.
        /// </summary>
        public const string PageLaunchedKey = "DacMyActivitiesPageTracker.pageLaunched";

        public const string GoBackKey = "DacMyActivitiesPageTracker.goBack";

        public const string ContinueClickedKey = "DacMyActivitiesPageTracker.continueClicked";

        public const string AddPeriodClickedKey = "DacMyActivitiesPageTracker.addPeriodClicked";

        public const string EditPeriodClickedKey = "DacMyActivitiesPageTracker.editPeriodClicked";

        public const string ClosePopupSaveAndQuitClickedKey = "DacMyActivitiesPageTracker.closePopupSaveAndQuitClicked";

        public const string ClosePopupQuitWithoutSavingClickedKey = "DacMyActivitiesPageTracker.closePopupQuitWithoutSavingClicked";

        public const string ClosePopupCloseClickedKey = "DacMyActivitiesPageTracker.closePopupCloseClicked";

        public const string BlockingErrorPopupClosedKey = "DacMyActivitiesPageTracker.blockingErrorPopupClosed";

        public const string ActivitiesSavedKey = "DacMyActivitiesPageTracker.activitiesSaved";

        public const string SaveActivitiesHadErrorKey = "DacMyActivitiesPageTracker.saveActivitiesHadError";

        /// <summary>
        /// OpenHelp events are recorded under this exact string, which ends in "openHelpError"
        /// rather than the method's name.
        /// </summary>
        public const string OpenHelpKey = "DacMyActivitiesPageTracker.openHelpError";

        /// <summary>
        /// The constructor stores this without a null check, so a null proxy only fails when the
        /// first tracking method runs.
        /// </summary>
        private readonly IAnalyticsProxy _proxy;

        public DacMyActivitiesPageTracker(IAnalyticsProxy proxy)
        {
            _proxy = proxy;
        }

        /// <summary>
        /// Only this method and GoBackClicked are virtual, so a subclass can override just these
        /// two.
        /// </summary>
        public virtual void PageLaunched(IDacMyActivitiesViewModel vm)
        {
            _proxy.Screen(PageLaunchedKey, vm);
        }

        public virtual void GoBackClicked(IDacMyActivitiesViewModel vm)
        {
            _proxy.Event(GoBackKey, vm);
        }

        public void ContinueClicked(IDacMyActivitiesViewModel vm)
        {
            _proxy.Event(ContinueClickedKey, vm);
        }

        public void AddPeriodClicked(IDacMyActivitiesViewModel vm)
        {
            _proxy.Event(AddPeriodClickedKey, vm);
        }

        public void EditPeriodClicked(IDacMyActivitiesViewModel vm)
        {
            _proxy.Event(EditPeriodClickedKey, vm);
        }

        public void ClosePopupSaveAndQuitClicked(IDacMyActivitiesViewModel vm)
        {
            _proxy.Event(ClosePopupSaveAndQuitClickedKey, vm);
        }

        public void ClosePopupQuitWithoutSavingClicked(IDacMyActivitiesViewModel vm)
        {
            _proxy.Event(ClosePopupQuitWithoutSavingClickedKey, vm);
        }

        public void ClosePopupCloseClicked(IDacMyActivitiesViewModel vm)
        {
            _proxy.Event(ClosePopupCloseClickedKey, vm);
        }

        public void BlockingErrorPopupClosed(IDacMyActivitiesViewModel vm, BlockingErrorPopupResult result)
        {
            // The popup result goes to the proxy as a third argument next to the view model.
            _proxy.Event(BlockingErrorPopupClosedKey, vm, result);
        }

        public void ActivitiesSaved(IDacMyActivitiesViewModel vm, bool success)
        {
            // Successful and failed saves share one key and differ only in the flag.
            _proxy.Event(ActivitiesSavedKey, vm, success);
        }

        public void SaveActivitiesHadError(IDacMyActivitiesViewModel vm)
        {
            _proxy.Event(SaveActivitiesHadErrorKey, vm);
        }

        public void OpenHelp()
        {
            // Only the key is sent, with no view model.
            _proxy.Event(OpenHelpKey);
        }
    }
}
