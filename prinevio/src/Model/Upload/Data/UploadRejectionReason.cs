/*
 * Rejection reason entry with only the inherited Code and Label.
 */
namespace prinevio.Sources.Model.Upload.Data
{
    public class UploadRejectionReason : UploadNomenclature
    {
        public UploadRejectionReason()
        {
        }
    }
}
