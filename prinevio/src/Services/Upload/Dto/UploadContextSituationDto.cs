/*
 * A situation within an upload context, listing the document types that can be sent for it.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace prinevio.Sources.Services.Upload.Dto
{
    public class UploadContextSituationDto : UploadNomenclatureDto
    {
        [JsonProperty(PropertyName = "typesDocuments")]
        public List<UploadContextDocumentTypeDto> DocumentsTypes { get; set; }
    }
}
