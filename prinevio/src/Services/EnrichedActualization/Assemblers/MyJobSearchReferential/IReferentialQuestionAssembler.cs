using prinevio.Sources.Model.EnrichedActualization.Data.MyJobSearchReferential;
using prinevio.Sources.Services.EnrichedActualization.Dto.MyJobSearchReferential;
using NormeZo.Utils.Converters;

namespace prinevio.Sources.Services.EnrichedActualization.Assemblers.MyJobSearchReferential
{
    /// <summary>
    /// Converts a question of the referential (a "what") with its attribute and details.
    /// </summary>
    public interface IReferentialQuestionAssembler : IConverter<MyJobSearchQuestionDto, IReferentialDetail>
    {
    }
}
