/*
 * Converts a job search question, the middle level between category and detail, which may carry
 * its own attribute list, a map of sub-details, or both. From copies both when present, sending
 * attributes to the attribute assembler and each sub-detail to the detail assembler. It drops
 * sub-details that convert to null and leaves an empty map as null. To gives details precedence:
 * attributes are converted only when the DTO has no details.
 */
using System.Collections.Generic;
using System.Linq;
using prinevio.Sources.Model.EnrichedActualization.AnswerDetail.MyJobSearch;
using prinevio.Sources.Model.EnrichedActualization.AnswerDetail.MyJobSearch.Attribute;
using prinevio.Sources.Services.EnrichedActualization.Assemblers.MyJobSearch.Attributes;
using prinevio.Sources.Services.EnrichedActualization.Dto.MyJobSearch;

namespace prinevio.Sources.Services.EnrichedActualization.Assemblers.MyJobSearch
{
    public class JobSearchQuestionAssembler : IJobSearchQuestionAssembler
    {
        private readonly IJobSearchAttributeAssembler _attributeAssembler;
        private readonly IJobSearchDetailAssembler _detailAssembler;

        public JobSearchQuestionAssembler(IJobSearchAttributeAssembler attributeAssembler,
            IJobSearchDetailAssembler detailAssembler)
        {
            _attributeAssembler = attributeAssembler;
            _detailAssembler = detailAssembler;
        }

        public JobSearchQuestionDto From(IJobSearchAnswerDetail answerDetail)
        {
            if (answerDetail == null)
            {
                return null;
            }

            List<JobSearchAttributeDto> attributes = null;
            // Attributes are checked only for null, so an empty list survives as empty while an
            // empty details map becomes null.
            if (answerDetail.Attributes != null)
            {
                attributes = _attributeAssembler.From(answerDetail.Attributes, true).ToList();
            }

            Dictionary<string, JobSearchDetailDto> details = null;
            if (answerDetail.Details != null && answerDetail.Details.Count > 0)
            {
                details = new Dictionary<string, JobSearchDetailDto>(answerDetail.Details.Count);

                foreach (KeyValuePair<string, IJobSearchAnswerDetail> detailsKeyVal in answerDetail.Details)
                {
                    JobSearchDetailDto detailFrom = _detailAssembler.From(detailsKeyVal.Value);
                    if (detailFrom != null)
                    {
                        details.Add(detailsKeyVal.Key, detailFrom);
                    }
                }
            }

            return new JobSearchQuestionDto()
            {
                Code = answerDetail.Code,
                DomainCode = answerDetail.DomainCode,
                Attributes = attributes,
                Details = details,
            };
        }

        public IJobSearchAnswerDetail To(JobSearchQuestionDto dto)
        {
            if (dto == null)
            {
                return null;
            }

            // The details dictionary is always created, so the rebuilt model has a non-null
            // Details map even for a question holding only attributes.
            var details = new JobSearchAnswerDetailDictionary();
            List<IAnswerDetailAttribute> attributes = null;
            // Example: a DTO with two details and three attributes becomes a model with two
            // details and null attributes. A DTO with no details and three attributes becomes an
            // empty details map and three attributes.
            if (dto.Details != null && dto.Details.Count > 0)
            {
                foreach (KeyValuePair<string, JobSearchDetailDto> detailKeyVal in dto.Details)
                {
                    // Null detail DTOs are not filtered; the detail assembler returns null for
                    // them, and that null is stored under the key.
                    details.Add(detailKeyVal.Key, _detailAssembler.To(detailKeyVal.Value));
                }
            }
            else if (dto.Attributes != null)
            {
                attributes = _attributeAssembler.To(dto.Attributes, true).ToList();
            }

            return new JobSearchAnswerDetail(dto.Code, dto.DomainCode, attributes, details);
        }
    }
}
