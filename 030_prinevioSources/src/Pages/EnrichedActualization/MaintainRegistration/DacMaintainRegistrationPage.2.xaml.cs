using GalaSoft.MvvmLight.Command;
using prinevio.Sources.Helpers.Accessibility;
using prinevio.Sources.Helpers.Platform;
using prinevio.Sources.Pages.Component.RadioBlock;
using prinevio.Sources.Pages.EnrichedActualization.Constants;
using prinevio.Sources.Pages.Utils;
using prinevio.Sources.Pages.Utils.Navigation;
using prinevio.Sources.Services.Accessibility;
using prinevio.Sources.Services.EnrichedActualization.Popups;
using NormeZo.Forms.Extras.Navigations.NavigationService;
using NormeZo.Forms.Extras.Pages;
using NormeZo.LoggerFacade;
using SeldeTo.Analytics;
using SeldeTo.Core.Component.Config;
using SeldeTo.Core.Component.Navigation;
using NormeZo.Utils.Maybe;
using prinevio.Sources.Requirements;

namespace prinevio.Sources.Pages.EnrichedActualization.MaintainRegistration
{
    /// <summary>
    /// Analytics hooks for the maintain-registration question, covering the close popup, blocking
    /// errors and the save result.
    /// </summary>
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
