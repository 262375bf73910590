/*
 * Converts one job search answer into a QuestionDto. It copies the answer's code and domain code
 * and hands its details to a detail assembler, which defaults to DetailAssembler.
 */
using prinevio.Sources.Model.EnrichedActualization.AnswerDetail.MyJobSearch;
using prinevio.Sources.Services.Suggestions.Dto.Request;

namespace prinevio.Sources.Services.Suggestions.Assemblers.Request
{
    public class QuestionAssembler : AbstractJobSearchAssembler<QuestionDto>
    {
        private readonly IJobSearchAssembler<DetailDto> _detailAssembler;

        public QuestionAssembler() : this(new DetailAssembler())
        {
        }

        public QuestionAssembler(IJobSearchAssembler<DetailDto> detailAssembler)
        {
            _detailAssembler = detailAssembler;
        }

        public override QuestionDto From(IJobSearchAnswerDetail source)
        {
            // A null answer yields a null question rather than an exception.
            if (source == null)
            {
                return null;
            }

            var questionDto = new QuestionDto
                              {
                                  Code = source.Code,
                                  DomainCode = source.DomainCode,
                              };

            // Details stay unset when the answer has none, and a null Details collection would
            // throw here.
            if (source.Details.Count > 0)
            {
                questionDto.Details = _detailAssembler.From(source.Details, true);
            }

            return questionDto;
        }
    }
}
