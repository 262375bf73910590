using GalaSoft.MvvmLight.Command;
using prinevio.Sources.Helpers.Accessibility;
using prinevio.Sources.Helpers.Platform;
using prinevio.Sources.Pages.EnrichedActualization.Incoherences.Components;
using prinevio.Sources.Pages.Utils;
using prinevio.Sources.Pages.Utils.Navigation;
using prinevio.Sources.Services.Accessibility;
using prinevio.Sources.Services.Calendar;
using prinevio.Sources.Services.EnrichedActualization.Abstraction;
using prinevio.Sources.Services.StatusUpdate.Session;
using NormeZo.Cache;
using NormeZo.Commons.Resources;
using NormeZo.DI.Autofac;
using NormeZo.Forms.Element.ListView;
using NormeZo.Forms.Extras.Navigations.NavigationService;
using NormeZo.Forms.Extras.Pages;
using NormeZo.LoggerFacade;
using SeldeTo.Analytics;
using SeldeTo.Core.Component.Config;
using SeldeTo.Core.Component.Navigation;
using prinevio.Sources.Pages.Component.BottomButton;
using prinevio.Sources.Requirements;
using Xamarin.Forms;

namespace prinevio.Sources.Pages.EnrichedActualization.Incoherences
{
    /// <summary>
    /// Analytics hooks for the inconsistency review, where the user either confirms or edits.
    /// </summary>
    public interface IDacIncoherencesPageTracker
    {
        void PageLaunched(IDacIncoherencesViewModel vm, Model.EnrichedActualization.Declaration.IEnrichedActualizationDeclaration declaration);
        void GoBackClicked(IDacIncoherencesViewModel vm);
        void ConfirmClicked(IDacIncoherencesViewModel vm);
        void EditClicked(IDacIncoherencesViewModel vm);
    }
}
