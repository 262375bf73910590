/*
 * Declares a two-way conversion between a job-search answer detail in the model and its category
 * transfer object: From builds the object, To rebuilds the detail.
 */
using prinevio.Sources.Model.EnrichedActualization.AnswerDetail.MyJobSearch;
using prinevio.Sources.Services.EnrichedActualization.Dto.MyJobSearch;

namespace prinevio.Sources.Services.EnrichedActualization.Assemblers.MyJobSearch
{
    public interface IJobSearchCategoryAssembler
    {
        JobSearchCategoryDto From(IJobSearchAnswerDetail answerDetail);
        IJobSearchAnswerDetail To(JobSearchCategoryDto dto);
    }
}
