/*
 * Pagination state of a document list: the element count, the current index, the pagination
 * maximum and whether that maximum was reached.
 */
using Newtonsoft.Json;

namespace prinevio.Sources.Services.Upload.Dto
{
    public class UploadPageDto
    {
        [JsonProperty(PropertyName = "nbElements")]
        public int Count { get; set; }

        [JsonProperty(PropertyName = "index")]
        public int Index { get; set; }

        /// <summary>
        /// MaxCount is a non-nullable int, so a missing or null paginationMax leaves it at 0.
        /// </summary>
        [JsonProperty(PropertyName = "paginationMax", NullValueHandling = NullValueHandling.Ignore)]
        public int MaxCount { get; set; }

        [JsonProperty(PropertyName = "paginationMaxAtteinte")]
        public bool MaxCountReached{ get; set; }
    }
}
