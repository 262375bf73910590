/*
 * Base for code-and-label reference entries. Derived upload DTOs inherit both JSON fields, code
 * and libelle.
 */
using Newtonsoft.Json;

namespace prinevio.Sources.Services.Upload.Dto
{
    public class UploadNomenclatureDto
    {
        [JsonProperty(PropertyName = "code")]
        public string Code { get; set; }

        [JsonProperty(PropertyName = "libelle")]
        public string Label { get; set; }
    }
}
