using prinevio.Sources.Model.EnrichedActualization.Data.MyJobSearchReferential;
using prinevio.Sources.Services.EnrichedActualization.Dto.MyJobSearchReferential;
using NormeZo.Utils.Converters;

namespace prinevio.Sources.Services.EnrichedActualization.Assemblers.MyJobSearchReferential
{
    /// <summary>
    /// Converts a detail of the referential, a leaf with its attribute.
    /// </summary>
    public interface IReferentialDetailAssembler : IConverter<MyJobSearchDetailDto, IReferentialDetail>
    {
    }
}
