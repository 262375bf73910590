/*
 * Single async operation on a whole IEnrichedActualizationDeclaration, ending in a bool result.
 */
using prinevio.Sources.Model.EnrichedActualization.Declaration;
using System.Threading.Tasks;

namespace prinevio.Sources.Model.EnrichedActualization.Suggestions
{
    public interface ISuggestionsManager
    {
        Task<bool> PresentSuggestionsScreenIfNeeded(IEnrichedActualizationDeclaration declaration);
    }
}
