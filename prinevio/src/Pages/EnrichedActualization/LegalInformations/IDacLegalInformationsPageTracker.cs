/*
 * Tracking hooks for the legal information page. Launch receives the view model and the
 * declaration. The cancel, back and next calls receive only an isDacLight flag, so the tracker
 * tells the light variant apart without the view model.
 */
using prinevio.Sources.Model.EnrichedActualization.Declaration;
using prinevio.Sources.Pages.EnrichedActualization.Constants;
using prinevio.Sources.Pages.Utils;
using NormeZo.LoggerFacade;
using SeldeTo.Analytics;
using SeldeTo.Core.Component.Navigation;
using Xamarin.Forms;
using NormeZo.Forms.Extras.Navigations;

namespace prinevio.Sources.Pages.EnrichedActualization.LegalInformations
{
    public interface IDacLegalInformationsPageTracker
    {
        void PageLaunched(IDacLegalInformationsViewModel vm, IEnrichedActualizationDeclaration declaration);
        void CancelClicked(bool isDacLight);
        void GoBackClicked(bool isDacLight);
        void GoToNextPage(bool isDacLight);
    }
}
