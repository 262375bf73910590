using prinevio.Sources.Model.EnrichedActualization.Data.MyJobSearchReferential.Attribute;
using prinevio.Sources.Services.EnrichedActualization.Dto.MyJobSearchReferential;
using NormeZo.Utils.Converters;

namespace prinevio.Sources.Services.EnrichedActualization.Assemblers.MyJobSearchReferential
{
    /// <summary>
    /// Converts a choice of a checkbox attribute.
    /// </summary>
    public interface IReferentialAttributeChoiceAssembler : IConverter<MyJobSearchAttributeChoiceDto, ICheckboxChoiceItem>
    {
    }
}
