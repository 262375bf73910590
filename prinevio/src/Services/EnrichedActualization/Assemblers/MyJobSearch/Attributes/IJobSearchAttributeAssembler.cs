using prinevio.Sources.Model.EnrichedActualization.AnswerDetail.MyJobSearch.Attribute;
using prinevio.Sources.Services.EnrichedActualization.Dto.MyJobSearch;
using NormeZo.Utils.Converters;

namespace prinevio.Sources.Services.EnrichedActualization.Assemblers.MyJobSearch.Attributes
{
    /// <summary>
    /// Converts a job-search answer attribute both ways.
    /// </summary>
    public interface IJobSearchAttributeAssembler : ITwoWayConverter<JobSearchAttributeDto, IAnswerDetailAttribute>
    {
    }
}
