/*
 * Converts the innermost job search level, a detail holding only a list of attributes, between
 * model and DTO. Both directions copy the code and domain code. They pass the attribute list to
 * the injected attribute assembler's list overload and materialize the result with ToList. Null
 * input gives null output, and a null attribute list stays null.
 */
using System.Collections.Generic;
using System.Linq;
using prinevio.Sources.Model.EnrichedActualization.AnswerDetail.MyJobSearch;
using prinevio.Sources.Model.EnrichedActualization.AnswerDetail.MyJobSearch.Attribute;
using prinevio.Sources.Services.EnrichedActualization.Assemblers.MyJobSearch.Attributes;
using prinevio.Sources.Services.EnrichedActualization.Dto.MyJobSearch;

namespace prinevio.Sources.Services.EnrichedActualization.Assemblers.MyJobSearch
{
    public class JobSearchDetailAssembler : IJobSearchDetailAssembler
    {
        private readonly IJobSearchAttributeAssembler _attributeAssembler;

        public JobSearchDetailAssembler(IJobSearchAttributeAssembler attributeAssembler)
        {
            _attributeAssembler = attributeAssembler;
        }

        public JobSearchDetailDto From(IJobSearchAnswerDetail answerDetail)
        {
            if (answerDetail == null)
            {
                return null;
            }

            List<JobSearchAttributeDto> attributes = null;
            // Only null is checked, so an empty attribute list is kept as an empty list. The
            // dictionary levels above turn an empty map into null instead.
            if (answerDetail.Attributes != null)
            {
                attributes = _attributeAssembler.From(answerDetail.Attributes, true).ToList();
            }

            return new JobSearchDetailDto()
            {
                Code = answerDetail.Code,
                DomainCode = answerDetail.DomainCode,
                Attributes = attributes,
            };
        }

        public IJobSearchAnswerDetail To(JobSearchDetailDto dto)
        {
            if (dto == null)
            {
                return null;
            }

            List<IAnswerDetailAttribute> attributes = null;
            if (dto.Attributes != null)
            {
                attributes = _attributeAssembler.To(dto.Attributes, true).ToList();
            }

            // A detail is the leaf of the tree, so null goes in the child-details slot.
            return new JobSearchAnswerDetail(dto.Code, dto.DomainCode, attributes, null);
        }
    }
}
