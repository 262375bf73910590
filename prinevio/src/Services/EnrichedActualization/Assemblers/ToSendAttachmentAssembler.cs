/*
 * Builds the data for attachments still to be sent. The five optional address lines of the DTO are
 * reduced to a list of only the non-blank ones. The attachment list is handed to an
 * IAttachmentAssembler, which is a new AttachmentAssembler unless another one is passed to the
 * second constructor.
 */
using System.Collections.Generic;
using System.Linq;
using prinevio.Sources.Model.EnrichedActualization.Data;
using prinevio.Sources.Services.EnrichedActualization.Dto;
using NormeZo.Utils.Converters;

namespace prinevio.Sources.Services.EnrichedActualization.Assemblers
{
    public class ToSendAttachmentAssembler
        : AbstractConverter<ToSendAttachmentDto, DacToSendAttachmentData>, IToSendAttachmentAssembler
    {
        private readonly IAttachmentAssembler _attachmentAssembler;

        public ToSendAttachmentAssembler()
            : this(new AttachmentAssembler())
        {
        }

        public ToSendAttachmentAssembler(IAttachmentAssembler attachmentAssembler)
        {
            _attachmentAssembler = attachmentAssembler;
        }

        public override DacToSendAttachmentData To(ToSendAttachmentDto source)
        {
            if (source == null)
            {
                return null;
            }

            DacToSendAttachmentData data = new DacToSendAttachmentData
            {
                JustificatoryAddress = BuildAddress(source)
            };

            // Attachments is assigned only when the DTO has a list; otherwise it keeps whatever
            // value the data class gives it.
            if (source.Attachments != null)
            {
                data.Attachments = _attachmentAssembler.To(source.Attachments, true);
            }

            return data;
        }

        private List<string> BuildAddress(ToSendAttachmentDto source)
        {
            // Blank and whitespace lines are dropped and the order is kept. For example, Line1
            // 'A', Line2 null, Line3 ' ' and Line4 'B' give ['A', 'B']. All-blank lines give an
            // empty list, never null.
            string[] adress = { source.Line1, source.Line2, source.Line3, source.Line4, source.Line5 };
            return adress.Where(line => !string.IsNullOrWhiteSpace(line)).ToList();
        }
    }
}
