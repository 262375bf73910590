using Xamarin.Forms;
using prinevio.Sources.Helpers.Accessibility;
using prinevio.Sources.Helpers.Platform;
using prinevio.Sources.Pages.EnrichedActualization.MyJobSearch.AttributeContestation.Contestation;
using prinevio.Sources.Pages.Utils;
using prinevio.Sources.Pages.Utils.Navigation;
using prinevio.Sources.Services.Accessibility;
using prinevio.Sources.Services.EnrichedActualization.Mapping.MyJobSearchApproaches;
using NormeZo.DI.Autofac;
using NormeZo.Forms.Element.Tab.Component;
using NormeZo.Forms.Extras.Navigations.NavigationService;
using NormeZo.Forms.Extras.Pages;
using NormeZo.LoggerFacade;
using SeldeTo.Analytics;
using SeldeTo.Core.Component.Config;
using SeldeTo.Core.Component.Navigation;

namespace prinevio.Sources.Pages.EnrichedActualization.MyJobSearch.AttributeContestation
{
    /// <summary>
    /// Analytics hooks for contesting a preloaded attribute.
    /// </summary>
    public interface IPreloadedAttributeContestationPageTracker
    {
        void PageLaunched(IPreloadedAttributeContestationPageViewModel vm);
        void GoBackClicked(IPreloadedAttributeContestationPageViewModel vm);
        void ContestClicked(IPreloadedAttributeContestationPageViewModel vm);
        void CancelContestationClicked(IPreloadedAttributeContestationPageViewModel vm);
    }
}
