using prinevio.Sources.Model.EnrichedActualization.Data.MyJobSearchReferential;
using prinevio.Sources.Services.EnrichedActualization.Dto.MyJobSearchReferential;
using NormeZo.Utils.Converters;

namespace prinevio.Sources.Services.EnrichedActualization.Assemblers.MyJobSearchReferential
{
    /// <summary>
    /// Converts a category of the referential (a "why") with its questions.
    /// </summary>
    public interface IReferentialCategoryAssembler : IConverter<MyJobSearchCategoryDto, IReferentialDetail>
    {
    }
}
