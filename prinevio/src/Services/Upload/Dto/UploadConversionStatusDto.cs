using Newtonsoft.Json;

namespace prinevio.Sources.Services.Upload.Dto
{
    /// <summary>
    /// Status of a conversion, one of the UploadConversionStatusCodes.
    /// </summary>
    public class UploadConversionStatusDto
    {
        [JsonProperty(PropertyName = "id")]
        public string Id { get; set; }

        [JsonProperty(PropertyName = "statut")]
        public string Status { get; set; }
    }
}
