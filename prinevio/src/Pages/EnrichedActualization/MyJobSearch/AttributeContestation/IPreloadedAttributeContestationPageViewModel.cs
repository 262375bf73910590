/*
 * Contestation page view model notified when its item appears or disappears.
 */
using SeldeTo.Core.Component.Navigation;

namespace prinevio.Sources.Pages.EnrichedActualization.MyJobSearch.AttributeContestation
{
    public interface IPreloadedAttributeContestationPageViewModel : IPePageViewModel
    {
        void OnItemAppearing();
        void OnItemDisappearing();
    }
}
