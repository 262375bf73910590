/*
 * Tracking hooks for the suggestions page. The launch hook also receives the enriched
 * actualization declaration. The close, later and click hooks get only the
 * CanOpenApplicationMesOffres flag.
 */
using prinevio.Sources.Model.EnrichedActualization.Declaration;

namespace prinevio.Sources.Pages.Suggestions
{
    public interface ISuggestionsPageTracker
    {
        void PageLaunched(ISuggestionsViewModel viewModel, IEnrichedActualizationDeclaration declaration);
        void CloseClicked(bool canOpenApplicationMesOffres);
        void LaterClicked(bool canOpenApplicationMesOffres);
        void ClickClicked(bool canOpenApplicationMesOffres);
    }
}
