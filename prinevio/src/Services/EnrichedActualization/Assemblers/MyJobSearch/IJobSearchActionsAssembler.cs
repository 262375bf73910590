/*
 * Converts in both directions between the job search actions transfer object and the my-job-search
 * statement model.
 */
using prinevio.Sources.Model.EnrichedActualization.Statements.MyJobSearch;
using prinevio.Sources.Services.EnrichedActualization.Dto.MyJobSearch;

namespace prinevio.Sources.Services.EnrichedActualization.Assemblers.MyJobSearch
{
    public interface IJobSearchActionsAssembler
    {
        JobSearchActionsDto From(IMyJobSearchStatement statement);

        IMyJobSearchStatement To(JobSearchActionsDto dto);
    }
}
