/*
 * Maps the whole job search statement to and from a DTO holding a map of categories keyed by
 * string. Each category is converted by the injected category assembler. From returns null for a
 * null statement and drops categories that convert to null. To always builds a statement with a
 * non-null answer-detail dictionary, even from a null DTO.
 */
using System.Collections.Generic;
using prinevio.Sources.Model.EnrichedActualization.AnswerDetail.MyJobSearch;
using prinevio.Sources.Model.EnrichedActualization.Statements.MyJobSearch;
using prinevio.Sources.Services.EnrichedActualization.Dto.MyJobSearch;

namespace prinevio.Sources.Services.EnrichedActualization.Assemblers.MyJobSearch
{
    public class JobSearchActionsAssembler : IJobSearchActionsAssembler
    {
        private readonly IJobSearchCategoryAssembler _categoryAssembler;

        public JobSearchActionsAssembler(IJobSearchCategoryAssembler categoryAssembler)
        {
            _categoryAssembler = categoryAssembler;
        }

        public JobSearchActionsDto From(IMyJobSearchStatement statement)
        {
            if (statement == null)
            {
                return null;
            }

            // Categories stays null, not empty, when the model has no answer details or an empty
            // map. A DTO with null Categories therefore means nothing was answered.
            Dictionary<string, JobSearchCategoryDto> categories = null;
            if (statement.AnswerDetail != null && statement.AnswerDetail.Count > 0)
            {
                // Capacity is sized to the source count; categories dropped for converting to null
                // only leave unused capacity.
                categories = new Dictionary<string, JobSearchCategoryDto>(statement.AnswerDetail.Count);

                foreach (KeyValuePair<string, IJobSearchAnswerDetail> categoryKeyVal in statement.AnswerDetail)
                {
                    JobSearchCategoryDto category = _categoryAssembler.From(categoryKeyVal.Value);
                    if (category != null)
                    {
                        categories.Add(categoryKeyVal.Key, category);
                    }
                }
            }

            return new JobSearchActionsDto()
            {
                Categories = categories
            };
        }

        public IMyJobSearchStatement To(JobSearchActionsDto dto)
        {
            // On the way in the map is always created, even empty or with no dto (an empty job
            // search section), so the model never has a null AnswerDetail.
            var answerDetail = new JobSearchAnswerDetailDictionary();
            if (dto?.Categories != null)
            {
                foreach (KeyValuePair<string, JobSearchCategoryDto> dtoCategoryKeyVal in dto.Categories)
                {
                    // A key whose category DTO is null is skipped, so it does not appear in the
                    // rebuilt model at all.
                    if (dtoCategoryKeyVal.Value != null)
                    {
                        answerDetail.Add(dtoCategoryKeyVal.Key, _categoryAssembler.To(dtoCategoryKeyVal.Value));
                    }
                }
            }

            return new MyJobSearchStatement()
            {
                AnswerDetail = answerDetail
            };
        }
    }
}
