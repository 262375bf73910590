/*
 * Holds a mail template read or written with Newtonsoft.Json, mapping the JSON keys cmod, lmod and
 * lmodCourt onto three string properties.
 */
using Newtonsoft.Json;

namespace prinevio.Sources.Services.Mail.Dto
{
    public class MailTemplateDto
    {
        [JsonProperty(PropertyName = "cmod")]
        public string Code { get; set; }

        [JsonProperty(PropertyName = "lmod")]
        public string Label { get; set; }

        [JsonProperty(PropertyName = "lmodCourt")]
        public string ShortLabel { get; set; }
    }
}
