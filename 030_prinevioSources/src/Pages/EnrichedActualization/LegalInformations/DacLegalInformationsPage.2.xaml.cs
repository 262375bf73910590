using prinevio.Sources.Helpers.Accessibility;
using prinevio.Sources.Helpers.Platform;
using prinevio.Sources.Model.EnrichedActualization.Declaration;
using prinevio.Sources.Pages.EnrichedActualization.Constants;
using prinevio.Sources.Pages.Utils;
using prinevio.Sources.Pages.Utils.Navigation;
using prinevio.Sources.Requirements;
using prinevio.Sources.Services.Accessibility;
using prinevio.Sources.Services.EnrichedActualization.Abstraction;
using prinevio.Sources.Services.User;
using NormeZo.LoggerFacade;
using SeldeTo.Analytics;
using SeldeTo.Core.Component.Config;
using SeldeTo.Core.Component.Navigation;
using NormeZo.Forms.Extras.Pages;
using Xamarin.Forms;
using NormeZo.Forms.Extras.Navigations.NavigationService;

namespace prinevio.Sources.Pages.EnrichedActualization.LegalInformations
{
    /// <summary>
    /// Analytics hooks for the legal notice page; the flag tells the light declaration apart from
    /// the full one.
    /// </summary>
    public interface IDacLegalInformationsPageTracker
    {
        void PageLaunched(IDacLegalInformationsViewModel vm, IEnrichedActualizationDeclaration declaration);
        void CancelClicked(bool isDacLight);
        void GoBackClicked(bool isDacLight);
        void GoToNextPage(bool isDacLight);
    }
}
