/*
 * Exposes the declaration plus the HasJustificatory and HasSuggestions flags, which the
 * confirmation trackers can read from the view model.
 */
using prinevio.Sources.Model.EnrichedActualization.Declaration;
using SeldeTo.Core.Component.Navigation;

namespace prinevio.Sources.Pages.EnrichedActualization.Confirmation
{
    public interface IDacConfirmationViewModel : IPeViewModelBase, IPePageViewModel
    {
        IEnrichedActualizationDeclaration Declaration { get; }
        bool HasJustificatory { get; }
        bool HasSuggestions { get; }
    }
}
