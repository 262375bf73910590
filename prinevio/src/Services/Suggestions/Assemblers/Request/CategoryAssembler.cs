/*
 * Builds a CategoryDto from one answer detail by copying its two codes and handing its nested
 * details to a question assembler. By default that assembler is a new QuestionAssembler, and the
 * second constructor lets another one be supplied.
 */
using prinevio.Sources.Model.EnrichedActualization.AnswerDetail.MyJobSearch;
using prinevio.Sources.Services.Suggestions.Dto.Request;

namespace prinevio.Sources.Services.Suggestions.Assemblers.Request
{

    public class CategoryAssembler : AbstractJobSearchAssembler<CategoryDto>
    {
        private readonly IJobSearchAssembler<QuestionDto> _questionAssembler;

        public CategoryAssembler() : this(new QuestionAssembler())
        {
        }

        public CategoryAssembler(IJobSearchAssembler<QuestionDto> questionAssembler)
        {
            _questionAssembler = questionAssembler;
        }

        public override CategoryDto From(IJobSearchAnswerDetail source)
        {
            if (source == null)
            {
                return null;
            }

            var dto = new CategoryDto()
            {
                Code = source.Code,
                DomainCode = source.DomainCode,
            };

            // Questions stays null when there are no details, so Json.NET leaves the field out.
            // Details must not be null, because Count is read without a check.
            if (source.Details.Count > 0)
            {
                dto.Questions = _questionAssembler.From(source.Details);
            }

            return dto;
        }
    }
}
