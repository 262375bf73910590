/*
 * Reports what the user does on the incoherences page to an analytics proxy. Opening the page is
 * sent as a screen view carrying both the view model and the declaration. Back, confirm and edit
 * clicks are sent as events carrying only the view model. Each report is tagged with one of the
 * fixed string keys below.
 */
using SeldeTo.Analytics;
using prinevio.Sources.Model.EnrichedActualization;
using prinevio.Sources.Model.EnrichedActualization.Declaration;

namespace prinevio.Sources.Pages.EnrichedActualization.Incoherences
{
    public class DacIncoherencesPageTracker : IDacIncoherencesPageTracker
    {
        public const string PageLaunchedKey = "DacIncoherencesPageTracker.pageLaunched";
        public const string GoBackKey = "DacIncoherencesPageTracker.goBack";
        public const string ConfirmClickedKey = "DacIncoherencesPageTracker.confirmClicked";
        public const string EditClickedKey = "DacIncoherencesPageTracker.editClicked";

        private readonly IAnalyticsProxy _proxy;

        public DacIncoherencesPageTracker(IAnalyticsProxy proxy)
        {
            _proxy = proxy;
        }

        public void PageLaunched(IDacIncoherencesViewModel vm, IEnrichedActualizationDeclaration declaration)
        {
            // Screen is used here, rather than Event, because this is the page view, and the
            // declaration is passed along with it.
            _proxy.Screen(PageLaunchedKey, vm, declaration);
        }

        public void GoBackClicked(IDacIncoherencesViewModel vm)
        {
            _proxy.Event(GoBackKey, vm);
        }

        public void ConfirmClicked(IDacIncoherencesViewModel vm)
        {
            _proxy.Event(ConfirmClickedKey, vm);
        }
        public void EditClicked(IDacIncoherencesViewModel vm)
        {
            _proxy.Event(EditClickedKey, vm);
        }
    }
}
