/*
 * Incoherences view model exposing the incoherence cells as a plain List, so adding or removing
 * items does not notify bound views.
 */
using prinevio.Sources.Pages.EnrichedActualization.Incoherences.Components;
using prinevio.Sources.Services.Navigation;
using SeldeTo.Core.Component.Navigation;
using System.Collections.Generic;
using NormeZo.Forms.Extras.Navigations;
using NormeZo.Utils.Collections;

namespace prinevio.Sources.Pages.EnrichedActualization.Incoherences
{
    public interface IDacIncoherencesViewModel : IPeViewModelBase, IPePageViewModel
    {
        List<IncoherenceCellViewModel> IncoherenceErrors { get; }
    }
}
