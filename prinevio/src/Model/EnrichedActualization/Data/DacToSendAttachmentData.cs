/*
 * Pairs a sequence of justificatory address strings with a sequence of attachments; both are
 * settable and start null.
 */
using System.Collections.Generic;

namespace prinevio.Sources.Model.EnrichedActualization.Data
{
    public class DacToSendAttachmentData
    {
        public IEnumerable<string> JustificatoryAddress { get; set; }
        public IEnumerable<DacAttachmentData> Attachments { get; set; }
    }
}
