/*
 * Sends the maintain-registration page's analytics through one injected analytics proxy. Page
 * launch is reported as a screen view and every other action as an event, each under its own fixed
 * key and carrying the view model. The close-popup and save calls also attach the popup result or
 * the success flag.
 */
using SeldeTo.Analytics;
using prinevio.Sources.Services.EnrichedActualization.Popups;

namespace prinevio.Sources.Pages.EnrichedActualization.MaintainRegistration
{
    public class DacMaintainRegistrationPageTracker : IDacMaintainRegistrationPageTracker
    {
        /// <summary>
        /// Each key is fixed text prefixed with the class name, so events from this page can be
        /// told apart in analytics; renaming one changes what is reported.
        /// </summary>
        public const string PageLaunchedKey = "DacMaintainRegistrationPageTracker.pageLaunched";
        public const string GoBackKey = "DacMaintainRegistrationPageTracker.goBack";
        public const string ContinueClickedKey = "DacMaintainRegistrationPageTracker.continueClicked";
        public const string ClosePopupSaveAndQuitClickedKey = "DacMaintainRegistrationPageTracker.closePopupSaveAndQuitClicked";
        public const string ClosePopupQuitWithoutSavingClickedKey = "DacMaintainRegistrationPageTracker.closePopupQuitWithoutSavingClicked";
        public const string ClosePopupCloseClickedKey = "DacMaintainRegistrationPageTracker.closePopupCloseClicked";
        public const string BlockingErrorPopupClosedKey = "DacMaintainRegistrationPageTracker.blockingErrorPopupClosed";
        public const string MaintainRegistrationSavedKey = "DacMaintainRegistrationPageTracker.maintainRegistrationSaved";
        public const string MaintainRegistrationHadErrorKey = "DacMaintainRegistrationPageTracker.maintainRegistrationHadError";

        /// <summary>
        /// This proxy is the only dependency; every tracking method forwards to it straight away
        /// and keeps no state of its own.
        /// </summary>
        private readonly IAnalyticsProxy _proxy;

        public DacMaintainRegistrationPageTracker(IAnalyticsProxy proxy)
        {
            _proxy = proxy;
        }

        /// <summary>
        /// Only this method uses Screen rather than Event. It and GoBackClicked are the only
        /// virtual members.
        /// </summary>
        public virtual void PageLaunched(IDacMaintainRegistrationViewModel vm)
        {
            _proxy.Screen(PageLaunchedKey, vm);
        }

        public virtual void GoBackClicked(IDacMaintainRegistrationViewModel vm)
        {
            _proxy.Event(GoBackKey, vm);
        }

        public void ContinueClicked(IDacMaintainRegistrationViewModel vm)
        {
            _proxy.Event(ContinueClickedKey, vm);
        }

        public void ClosePopupSaveAndQuitClicked(IDacMaintainRegistrationViewModel vm)
        {
            _proxy.Event(ClosePopupSaveAndQuitClickedKey, vm);
        }

        public void ClosePopupQuitWithoutSavingClicked(IDacMaintainRegistrationViewModel vm)
        {
            _proxy.Event(ClosePopupQuitWithoutSavingClickedKey, vm);
        }

        public void ClosePopupCloseClicked(IDacMaintainRegistrationViewModel vm)
        {
            _proxy.Event(ClosePopupCloseClickedKey, vm);
        }

        /// <summary>
        /// The user's choice in the blocking error popup is sent as an extra argument next to the
        /// view model.
        /// </summary>
        public void BlockingErrorPopupClosed(IDacMaintainRegistrationViewModel vm, BlockingErrorPopupResult result)
        {
            _proxy.Event(BlockingErrorPopupClosedKey, vm, result);
        }

        /// <summary>
        /// The same key is used for both outcomes, with success telling them apart; the view model
        /// sends false only when the user gives up after a failed save.
        /// </summary>
        public void MaintainRegistrationSaved(IDacMaintainRegistrationViewModel vm, bool success)
        {
            _proxy.Event(MaintainRegistrationSavedKey, vm, success);
        }

        /// <summary>
        /// This method reports under MaintainRegistrationHadErrorKey, whose name differs slightly
        /// from the method's.
        /// </summary>
        public void SaveMaintainRegistrationHadError(IDacMaintainRegistrationViewModel vm)
        {
            _proxy.Event(MaintainRegistrationHadErrorKey, vm);
        }
    }
}
