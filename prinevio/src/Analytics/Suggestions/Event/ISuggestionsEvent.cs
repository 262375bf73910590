/*
 * Suggestions screen analytics event, initialized from its view model and the
 * enriched-actualization declaration; exits are close, download, open or later.
 */
using prinevio.Sources.Analytics.EnrichedActualization;
using prinevio.Sources.Model.EnrichedActualization.Declaration;
using prinevio.Sources.Pages.Suggestions;

namespace prinevio.Sources.Analytics.Suggestions.Event
{
    public interface ISuggestionsEvent : IEnrichedActualizationEvent<SuggestionsExitActionType>
    {
        void InitializeEvent(ISuggestionsViewModel viewModel, IEnrichedActualizationDeclaration declaration);
    }

    public enum SuggestionsExitActionType
    {
        Close,
        Download,
        Open,
        Later
    }
}
