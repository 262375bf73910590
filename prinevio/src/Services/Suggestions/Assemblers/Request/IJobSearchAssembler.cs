/*
 * Converts job search answer details into TDto values, one at a time or from a string-keyed
 * dictionary, with ignoreNullValues defaulting to true. TDto is covariant, so an assembler of a
 * derived DTO can serve as one of its base type.
 */
using System.Collections.Generic;
using prinevio.Sources.Model.EnrichedActualization.AnswerDetail.MyJobSearch;

namespace prinevio.Sources.Services.Suggestions.Assemblers.Request
{
    /// <summary>
    /// Assembler for suggestion requests for job searches
    /// </summary>
    public interface IJobSearchAssembler<out TDto>
    {
        TDto From(IJobSearchAnswerDetail source);

        IEnumerable<TDto> From(
            IDictionary<string, IJobSearchAnswerDetail> source,
            bool ignoreNullValues = true);
    }
}
