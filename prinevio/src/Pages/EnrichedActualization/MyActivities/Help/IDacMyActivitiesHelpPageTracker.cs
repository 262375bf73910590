/*
 * Tracking hooks for the activities help page: launch with the view model and the declaration,
 * then a separate call when the help view is expanded.
 */
using NormeZo.Forms.Extras.Navigations;
using Xamarin.Forms;
using prinevio.Sources.Model.EnrichedActualization.Declaration;
using prinevio.Sources.Pages.Utils;
using NormeZo.LoggerFacade;
using SeldeTo.Analytics;
using SeldeTo.Core.Component.Navigation;

namespace prinevio.Sources.Pages.EnrichedActualization.MyActivities.Help
{
    public interface IDacMyActivitiesHelpPageTracker
    {
        void PageLaunched(IDacMyActivitiesHelpViewModel viewModel, IEnrichedActualizationDeclaration declaration);
        void HelpViewExpanded();
    }
}
