/*
 * Converts one answer detail into a DetailDto holding only its code and domain code. A null source
 * gives null, which the inherited dictionary overload drops by default.
 */
using prinevio.Sources.Model.EnrichedActualization.AnswerDetail.MyJobSearch;
using prinevio.Sources.Services.Suggestions.Dto.Request;

namespace prinevio.Sources.Services.Suggestions.Assemblers.Request
{
    public class DetailAssembler : AbstractJobSearchAssembler<DetailDto>, IJobSearchAssembler<DetailDto>
    {
        public override DetailDto From(IJobSearchAnswerDetail source)
        {
            if (source == null)
            {
                return null;
            }

            return new DetailDto()
            {
                Code = source.Code,
                DomainCode = source.DomainCode,
            };
        }
    }
}
