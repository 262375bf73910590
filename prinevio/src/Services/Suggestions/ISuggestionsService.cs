/*
 * Asks for suggestions to be generated from string-keyed job search answer details, returning a
 * boolean, and counts suggestions as an integer.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using prinevio.Sources.Model.EnrichedActualization.AnswerDetail.MyJobSearch;

namespace prinevio.Sources.Services.Suggestions
{
    public interface ISuggestionsService
    {
        Task<bool> GenerateSuggestions(
            IDictionary<string, IJobSearchAnswerDetail> jobSearchAnswerDetails);
        
        Task<int> CountSuggestions();
    }
}
