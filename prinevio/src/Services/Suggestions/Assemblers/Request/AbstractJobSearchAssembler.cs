/*
 * Turns job search answer details into request DTOs. Subclasses supply the conversion of a single
 * item. The shared dictionary overload applies it to every value, in the dictionary's enumeration
 * order, and collects the results into a new list.
 */
using prinevio.Sources.Model.EnrichedActualization.AnswerDetail.MyJobSearch;
using System.Collections.Generic;

namespace prinevio.Sources.Services.Suggestions.Assemblers.Request
{
    public abstract class AbstractJobSearchAssembler<TDto> : IJobSearchAssembler<TDto>
    {
        public abstract TDto From(IJobSearchAnswerDetail source);

        public IEnumerable<TDto> From(IDictionary<string, IJobSearchAnswerDetail> source, bool ignoreNullValues = true)
        {
            var list = new List<TDto>();
            if (source != null)
            {
                foreach (var item in source)
                {
                    var dto = From(item.Value);
                    // A default result, which is null for reference DTOs, is dropped unless
                    // ignoreNullValues is false. A null dictionary yields an empty list rather
                    // than null.
                    if (!object.Equals(dto, default(TDto)) || !ignoreNullValues)
                    {
                        list.Add(dto);
                    }
                }
            }
            return list;
        }
    }
}
