using NormeZo.Forms.Extras.Navigations.NavigationService;
using NormeZo.Forms.Extras.Pages;
using Xamarin.Forms;
using prinevio.Sources.Helpers.Accessibility;
using prinevio.Sources.Helpers.Platform;
using prinevio.Sources.Model.EnrichedActualization.Declaration;
using prinevio.Sources.Pages.Utils;
using prinevio.Sources.Pages.Utils.Navigation;
using prinevio.Sources.Services.Accessibility;
using NormeZo.LoggerFacade;
using SeldeTo.Analytics;
using SeldeTo.Core.Component.Config;
using SeldeTo.Core.Component.Navigation;
using prinevio.Sources.Pages.Component.BottomButton;
using prinevio.Sources.Requirements;

namespace prinevio.Sources.Pages.EnrichedActualization.MyActivities.Help
{
    /// <summary>
    /// Analytics hooks for the activities help page.
    /// </summary>
    public interface IDacMyActivitiesHelpPageTracker
    {
        void PageLaunched(IDacMyActivitiesHelpViewModel viewModel, IEnrichedActualizationDeclaration declaration);
        void HelpViewExpanded();
    }
}
