using prinevio.Sources.Model.EnrichedActualization.Data;
using prinevio.Sources.Services.EnrichedActualization.Dto;
using NormeZo.Utils.Converters;

namespace prinevio.Sources.Services.EnrichedActualization.Assemblers
{
    /// <summary>
    /// Converts a group of supporting documents to send, with the postal address lines.
    /// </summary>
    public interface IToSendAttachmentAssembler : IConverter<ToSendAttachmentDto, DacToSendAttachmentData>
    {
    }
}
