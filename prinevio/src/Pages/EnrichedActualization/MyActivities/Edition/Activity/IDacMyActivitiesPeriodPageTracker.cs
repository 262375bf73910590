/*
 * Tracking hooks for the activity period edit page: launch, delete and update. Each method takes
 * the concrete DacMyActivitiesPeriodViewModel rather than an interface, which ties implementations
 * to that class.
 */
using prinevio.Sources.Pages.EnrichedActualization.Constants;
using prinevio.Sources.Pages.EnrichedActualization.MyActivities.Edition.Autocomplete;
using prinevio.Sources.Pages.Utils;
using prinevio.Sources.Services.EnrichedActualization.Popups;
using NormeZo.LoggerFacade;
using SeldeTo.Analytics;
using SeldeTo.Core.Component.Navigation;
using Xamarin.Forms;
using NormeZo.Forms.Extras.Navigations;
using prinevio.Sources.Model.StatusUpdate.Declaration;
using prinevio.Sources.Model.EnrichedActualization.Statements.MyActivities;

namespace prinevio.Sources.Pages.EnrichedActualization.MyActivities.Edition.Activity
{
    public interface IDacMyActivitiesPeriodPageTracker
    {
        void PageLaunched(DacMyActivitiesPeriodViewModel vm);

        void DeleteClicked(DacMyActivitiesPeriodViewModel vm);
        void UpdateClicked(DacMyActivitiesPeriodViewModel vm);
    }
}
