using prinevio.Sources.Model.EnrichedActualization.Data;
using prinevio.Sources.Services.EnrichedActualization.Dto;
using NormeZo.Utils.Converters;

namespace prinevio.Sources.Services.EnrichedActualization.Assemblers
{
    /// <summary>
    /// Converts a supporting document asked for.
    /// </summary>
    public interface IAttachmentAssembler : IConverter<DacAttachementDto, DacAttachmentData>
    {
    }
}
