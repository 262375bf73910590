/*
 * Event linked to an uploaded document, described by its id, type and label as three plain
 * strings.
 */
using Newtonsoft.Json;

namespace prinevio.Sources.Services.Upload.Dto
{
    public class UploadRelatedEventDto
    {
        [JsonProperty(PropertyName = "id")]
        public string Id { get; set; }

        [JsonProperty(PropertyName = "type")]
        public string Type { get; set; }

        [JsonProperty(PropertyName = "libelle")]
        public string Label { get; set; }
    }
}
