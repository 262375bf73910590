/*
 * Upload context with its code and label, plus the situations and document types available in it.
 * Each situation carries its own list of document types.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace prinevio.Sources.Services.Upload.Dto
{
    public class UploadContextDescriptionDto : UploadNomenclatureDto
    {
        [JsonProperty(PropertyName = "situations")]
        public List<UploadContextSituationDto> Situations { get; set; }

        [JsonProperty(PropertyName = "typesDocuments")]
        public List<UploadContextDocumentTypeDto> DocumentsTypes { get; set; }
    }
}
