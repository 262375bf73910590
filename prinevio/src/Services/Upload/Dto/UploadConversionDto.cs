using Newtonsoft.Json;

namespace prinevio.Sources.Services.Upload.Dto
{
    /// <summary>
    /// Answer to the upload of the files: the id of the conversion started and its status.
    /// </summary>
    public class UploadConversionDto
    {
        [JsonProperty(PropertyName = "id")]
        public string Id { get; set; }

        [JsonProperty(PropertyName = "statut")]
        public string Status { get; set; }
    }
}
