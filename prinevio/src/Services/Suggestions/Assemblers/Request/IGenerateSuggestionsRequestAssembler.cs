/*
 * Builds a GenerateSuggestionsRequestDto from string-keyed job search answer details, the same
 * dictionary shape that ISuggestionsService.GenerateSuggestions and IJobSearchAssembler accept.
 */
using System.Collections.Generic;
using prinevio.Sources.Model.EnrichedActualization.AnswerDetail.MyJobSearch;
using prinevio.Sources.Services.Suggestions.Dto.Request;

namespace prinevio.Sources.Services.Suggestions.Assemblers.Request
{
    /// <summary>
    /// Assembler for GenerateSuggestionsRequestDto
    /// </summary>
    public interface IGenerateSuggestionsRequestAssembler
    {
        GenerateSuggestionsRequestDto From(IDictionary<string, IJobSearchAnswerDetail> answerDetail);
    }
}
