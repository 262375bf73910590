/*
 * Tracking hooks for the activities step, mostly taking the view model. They cover launch, back,
 * continue, add-period and edit-period taps, the three close popup choices and the blocking error
 * popup result. Saving is reported by ActivitiesSaved with a success flag and a separate
 * SaveActivitiesHadError call. OpenHelp takes no arguments, so it reports only that help was
 * opened.
 */
using prinevio.Sources.Pages.EnrichedActualization.MyActivities.Components.Period;
using prinevio.Sources.Pages.Utils;
using prinevio.Sources.Services.EnrichedActualization.Popups;
using NormeZo.DI.Autofac;
using NormeZo.Forms.Extras.Navigations;
using NormeZo.LoggerFacade;
using NormeZo.Utils.Collections;
using SeldeTo.Analytics;
using SeldeTo.Core.Component.Navigation;
using Xamarin.Forms;

namespace prinevio.Sources.Pages.EnrichedActualization.MyActivities
{
    public interface IDacMyActivitiesPageTracker
    {
        void PageLaunched(IDacMyActivitiesViewModel vm);

        void GoBackClicked(IDacMyActivitiesViewModel vm);

        void ContinueClicked(IDacMyActivitiesViewModel vm);

        void AddPeriodClicked(IDacMyActivitiesViewModel vm);

        void EditPeriodClicked(IDacMyActivitiesViewModel vm);

        void ClosePopupSaveAndQuitClicked(IDacMyActivitiesViewModel vm);

        void ClosePopupQuitWithoutSavingClicked(IDacMyActivitiesViewModel vm);

        void ClosePopupCloseClicked(IDacMyActivitiesViewModel vm);

        void BlockingErrorPopupClosed(IDacMyActivitiesViewModel vm, BlockingErrorPopupResult result);

        void ActivitiesSaved(IDacMyActivitiesViewModel vm, bool success);

        void SaveActivitiesHadError(IDacMyActivitiesViewModel vm);

        void OpenHelp();
    }
}
