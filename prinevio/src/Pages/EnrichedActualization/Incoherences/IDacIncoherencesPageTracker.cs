/*
 * Tracking hooks for the incoherences page: launch, which also receives the declaration, then the
 * back, confirm and edit taps, each with the view model.
 */
using GalaSoft.MvvmLight.Command;
using prinevio.Sources.Pages.EnrichedActualization.Incoherences.Components;
using prinevio.Sources.Pages.Utils;
using NormeZo.Cache;
using NormeZo.Commons.Resources;
using NormeZo.DI.Autofac;
using NormeZo.Forms.Extras.Navigations;
using NormeZo.LoggerFacade;
using SeldeTo.Analytics;
using SeldeTo.Core.Component.Navigation;
using Xamarin.Forms;

namespace prinevio.Sources.Pages.EnrichedActualization.Incoherences
{
    public interface IDacIncoherencesPageTracker
    {
        /// <summary>
        /// The declaration type is written with its full namespace because this file does not
        /// import the Model namespace.
        /// </summary>
        void PageLaunched(IDacIncoherencesViewModel vm, Model.EnrichedActualization.Declaration.IEnrichedActualizationDeclaration declaration);
        void GoBackClicked(IDacIncoherencesViewModel vm);
        void ConfirmClicked(IDacIncoherencesViewModel vm);
        void EditClicked(IDacIncoherencesViewModel vm);
    }
}
