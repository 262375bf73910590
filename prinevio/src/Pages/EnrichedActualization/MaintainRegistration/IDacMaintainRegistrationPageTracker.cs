/*
 * Tracking hooks for the maintain-registration step. Besides launch, back and continue, there is
 * one call for each close popup choice: save and quit, quit without saving, and close. Another
 * call fires when the blocking error popup closes, with its BlockingErrorPopupResult. Saving is
 * reported by MaintainRegistrationSaved with a success flag, plus a separate
 * SaveMaintainRegistrationHadError call.
 */
using GalaSoft.MvvmLight.Command;
using prinevio.Sources.Pages.EnrichedActualization.Constants;
using prinevio.Sources.Pages.Utils;
using prinevio.Sources.Services.EnrichedActualization.Popups;
using NormeZo.Forms.Extras.Navigations;
using NormeZo.LoggerFacade;
using SeldeTo.Analytics;
using SeldeTo.Core.Component.Navigation;

namespace prinevio.Sources.Pages.EnrichedActualization.MaintainRegistration
{
    public interface IDacMaintainRegistrationPageTracker
    {
        void PageLaunched(IDacMaintainRegistrationViewModel vm);

        void GoBackClicked(IDacMaintainRegistrationViewModel vm);

        void ContinueClicked(IDacMaintainRegistrationViewModel vm);

        void ClosePopupSaveAndQuitClicked(IDacMaintainRegistrationViewModel vm);

        void ClosePopupQuitWithoutSavingClicked(IDacMaintainRegistrationViewModel vm);

        void ClosePopupCloseClicked(IDacMaintainRegistrationViewModel vm);

        void BlockingErrorPopupClosed(IDacMaintainRegistrationViewModel vm, BlockingErrorPopupResult result);

        void MaintainRegistrationSaved(IDacMaintainRegistrationViewModel vm, bool success);

        void SaveMaintainRegistrationHadError(IDacMaintainRegistrationViewModel vm);
    }
}
