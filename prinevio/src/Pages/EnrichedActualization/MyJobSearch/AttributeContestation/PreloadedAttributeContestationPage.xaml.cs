/*
 * Tracking hooks for the preloaded attribute contestation page, each taking that page's view
 * model: launch, back, contest, and cancel of the contestation.
 */
using Xamarin.Forms;
using prinevio.Sources.Pages.Utils;
using NormeZo.DI.Autofac;
using NormeZo.Forms.Extras.Navigations;
using NormeZo.LoggerFacade;
using SeldeTo.Analytics;
using SeldeTo.Core.Component.Navigation;

namespace prinevio.Sources.Pages.EnrichedActualization.MyJobSearch.AttributeContestation
{
    public interface IPreloadedAttributeContestationPageTracker
    {
        void PageLaunched(IPreloadedAttributeContestationPageViewModel vm);
        void GoBackClicked(IPreloadedAttributeContestationPageViewModel vm);
        void ContestClicked(IPreloadedAttributeContestationPageViewModel vm);
        /// <summary>
        /// Kept separate from ContestClicked, so cancelling a contestation is counted on its own.
        /// </summary>
        void CancelContestationClicked(IPreloadedAttributeContestationPageViewModel vm);
    }
}
