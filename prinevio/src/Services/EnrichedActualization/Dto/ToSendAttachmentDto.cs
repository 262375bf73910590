/*
 * Request body for sending attachments: five free-text lines, each omitted when null, plus the
 * list of DacAttachementDto items.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace prinevio.Sources.Services.EnrichedActualization.Dto
{
    public class ToSendAttachmentDto
    {
        [JsonProperty("ligne1", NullValueHandling = NullValueHandling.Ignore)]
        public string Line1
        {
            get; set;
        }

        [JsonProperty("ligne2", NullValueHandling = NullValueHandling.Ignore)]
        public string Line2
        {
            get; set;
        }

        [JsonProperty("ligne3", NullValueHandling = NullValueHandling.Ignore)]
        public string Line3
        {
            get; set;
        }

        [JsonProperty("ligne4", NullValueHandling = NullValueHandling.Ignore)]
        public string Line4
        {
            get; set;
        }

        [JsonProperty("ligne5", NullValueHandling = NullValueHandling.Ignore)]
        public string Line5
        {
            get; set;
        }

        /// <summary>
        /// No NullValueHandling is set here, so the serializer's settings decide whether a null
        /// list is written. An empty list writes an empty array.
        /// </summary>
        [JsonProperty("piecesJustificatives")]
        public List<DacAttachementDto> Attachments
        {
            get; set;
        }
    }
}
