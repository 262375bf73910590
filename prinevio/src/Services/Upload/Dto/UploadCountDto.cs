/*
 * Count response whose number arrives in the JSON field total.
 */
using Newtonsoft.Json;

namespace prinevio.Sources.Services.Upload.Dto
{
    public class UploadCountDto
    {
        [JsonProperty(PropertyName = "total", NullValueHandling = NullValueHandling.Ignore)]
        public int Count { get; set; }
    }
}
