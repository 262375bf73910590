/*
 * Upload document type entry: code and label plus its parent context and situation, which
 * UploadDocumentTypeSelection.From reads.
 */
namespace prinevio.Sources.Model.Upload.Data
{
    public class UploadDocumentType : UploadNomenclature
    {
        public UploadContext Context { get; set; }

        public UploadSituation Situation { get; set; }

        public UploadDocumentType()
        {
        }
    }
}
