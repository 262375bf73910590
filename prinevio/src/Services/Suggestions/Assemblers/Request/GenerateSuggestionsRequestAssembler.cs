/*
 * Builds the request body for suggestion generation from the job search answers keyed by string.
 * It hands the category list to a category assembler, which defaults to CategoryAssembler.
 */
using System.Collections.Generic;
using prinevio.Sources.Model.EnrichedActualization.AnswerDetail.MyJobSearch;
using prinevio.Sources.Services.Suggestions.Dto.Request;

namespace prinevio.Sources.Services.Suggestions.Assemblers.Request
{
    public class GenerateSuggestionsRequestAssembler : IGenerateSuggestionsRequestAssembler
    {
        private readonly IJobSearchAssembler<CategoryDto> _categoryAssembler;

        public GenerateSuggestionsRequestAssembler() : this(new CategoryAssembler())
        {
        }

        public GenerateSuggestionsRequestAssembler(IJobSearchAssembler<CategoryDto> categoryAssembler)
        {
            _categoryAssembler = categoryAssembler;
        }

        public GenerateSuggestionsRequestDto From(IDictionary<string, IJobSearchAnswerDetail> answerDetail)
        {
            var dto = new GenerateSuggestionsRequestDto();

            // An empty answer map leaves Categories unset, and a null map throws at Count.
            if (answerDetail.Count > 0)
            {
                dto.Categories = _categoryAssembler.From(answerDetail, true);
            }

            return dto;
        }
    }
}
