/*
 * Navigation links returned with a document page: next, previous and count. Each is a string, sent
 * under suivant, precedent and compte.
 */
using Newtonsoft.Json;

namespace prinevio.Sources.Services.Upload.Dto
{
    public class UploadPageLinkDto
    {
        [JsonProperty(PropertyName = "suivant")]
        public string Next { get; set; }

        [JsonProperty(PropertyName = "precedent")]
        public string Previous { get; set; }

        [JsonProperty(PropertyName = "compte")]
        public string Count { get; set; }
    }
}
