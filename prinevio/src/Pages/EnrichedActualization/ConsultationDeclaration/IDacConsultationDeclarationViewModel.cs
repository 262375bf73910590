/*
 * Adds only the declaration being viewed on top of the base page view model contracts.
 */
using prinevio.Sources.Model.EnrichedActualization.Declaration;
using SeldeTo.Core.Component.Navigation;

namespace prinevio.Sources.Pages.EnrichedActualization.ConsultationDeclaration
{
    public interface IDacConsultationDeclarationViewModel : IPeViewModelBase, IPePageViewModel
    {
        IEnrichedActualizationDeclaration Declaration { get; }
    }
}
