/*
 * One page of the upload history: the documents under ressources, together with the navigation
 * links and pagination state returned alongside them.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace prinevio.Sources.Services.Upload.Dto
{

    public class UploadSummaryListDto
    {
        [JsonProperty(PropertyName = "ressources")]
        public IList<UploadSummaryDto> Documents { get; set; }

        [JsonProperty(PropertyName = "liens")]
        public UploadPageLinkDto Links { get; set; }

        [JsonProperty(PropertyName = "page")]
        public UploadPageDto Page { get; set; }
    }
}
