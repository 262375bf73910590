/*
 * Document type of an upload, with its code and label plus the context and situation it belongs
 * to.
 */
using Newtonsoft.Json;

namespace prinevio.Sources.Services.Upload.Dto
{
    public class UploadDocumentTypeDto : UploadNomenclatureDto
    {
        [JsonProperty(PropertyName = "contexte")]
        public UploadContextDto Context { get; set; }

        [JsonProperty(PropertyName = "situation")]
        public UploadSituationDto Situation { get; set; }
    }
}
