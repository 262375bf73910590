/*
 * Converts one job search category between the model's answer detail and the category DTO. Each
 * nested question is delegated to the injected question assembler. A category carries a code, a
 * domain code and questions, which the model stores in its Details map while leaving the attribute
 * list null. From returns null for null input and keeps Questions null when there are no details.
 * To always builds a details dictionary, even an empty one.
 */
using System.Collections.Generic;
using prinevio.Sources.Model.EnrichedActualization.AnswerDetail.MyJobSearch;
using prinevio.Sources.Services.EnrichedActualization.Dto.MyJobSearch;

namespace prinevio.Sources.Services.EnrichedActualization.Assemblers.MyJobSearch
{
    public class JobSearchCategoryAssembler : IJobSearchCategoryAssembler
    {
        private readonly IJobSearchQuestionAssembler _questionAssembler;

        public JobSearchCategoryAssembler(IJobSearchQuestionAssembler questionAssembler)
        {
            _questionAssembler = questionAssembler;
        }

        public JobSearchCategoryDto From(IJobSearchAnswerDetail answerDetail)
        {
            if (answerDetail == null)
            {
                return null;
            }

            // A null or empty Details map gives null Questions. Questions that the question
            // assembler turns into null are dropped.
            Dictionary<string, JobSearchQuestionDto> questions = null;
            if (answerDetail.Details != null && answerDetail.Details.Count > 0)
            {
                questions = new Dictionary<string, JobSearchQuestionDto>(answerDetail.Details.Count);

                foreach (KeyValuePair<string, IJobSearchAnswerDetail> questionKeyVal in answerDetail.Details)
                {
                    JobSearchQuestionDto question = _questionAssembler.From(questionKeyVal.Value);
                    if (question != null)
                    {
                        questions.Add(questionKeyVal.Key, question);
                    }
                }
            }

            return new JobSearchCategoryDto()
            {
                Code = answerDetail.Code,
                DomainCode = answerDetail.DomainCode,
                Questions = questions,
            };
        }

        public IJobSearchAnswerDetail To(JobSearchCategoryDto dto)
        {
            if (dto == null)
            {
                return null;
            }

            var details = new JobSearchAnswerDetailDictionary();
            if (dto.Questions != null)
            {
                foreach (KeyValuePair<string, JobSearchQuestionDto> questionKeyVal in dto.Questions)
                {
                    // Unlike the statement level, null question values are not filtered here.
                    // Whatever the question assembler returns for them, null for a null DTO, is
                    // stored under the key.
                    details.Add(questionKeyVal.Key, _questionAssembler.To(questionKeyVal.Value));
                }
            }

            // Null is passed for attributes because a category holds only questions, never
            // attributes of its own.
            return new JobSearchAnswerDetail(dto.Code, dto.DomainCode, null, details);
        }
    }
}
