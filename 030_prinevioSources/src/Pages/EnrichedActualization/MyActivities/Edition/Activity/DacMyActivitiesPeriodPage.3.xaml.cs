using prinevio.Sources.Helpers.Accessibility;
using prinevio.Sources.Helpers.Platform;
using prinevio.Sources.Pages.EnrichedActualization.Constants;
using prinevio.Sources.Pages.EnrichedActualization.MyActivities.Edition.Autocomplete;
using prinevio.Sources.Pages.Utils;
using prinevio.Sources.Pages.Utils.Navigation;
using prinevio.Sources.Services.Accessibility;
using prinevio.Sources.Services.EnrichedActualization.Abstraction;
using prinevio.Sources.Services.EnrichedActualization.Popups;
using NormeZo.LoggerFacade;
using SeldeTo.Analytics;
using SeldeTo.Core.Component.Config;
using SeldeTo.Core.Component.Navigation;
using NormeZo.Forms.Extras.Pages;
using Xamarin.Forms;
using NormeZo.Forms.Extras.Navigations.NavigationService;
using NormeZo.Forms.Element.Tab.Component;
using prinevio.Sources.Requirements;
using prinevio.Sources.Model.StatusUpdate.Declaration;
using prinevio.Sources.Model.EnrichedActualization.Statements.MyActivities;

namespace prinevio.Sources.Pages.EnrichedActualization.MyActivities.Edition.Activity
{
    /// <summary>
    /// Analytics hooks for editing one activity period; it takes the concrete view model.
    /// </summary>
    public interface IDacMyActivitiesPeriodPageTracker
    {
        void PageLaunched(DacMyActivitiesPeriodViewModel vm);

        void DeleteClicked(DacMyActivitiesPeriodViewModel vm);
        void UpdateClicked(DacMyActivitiesPeriodViewModel vm);
    }
}
