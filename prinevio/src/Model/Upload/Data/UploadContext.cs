/*
 * Upload context entry with only the inherited Code and Label.
 */
namespace prinevio.Sources.Model.Upload.Data
{
    public class UploadContext : UploadNomenclature
    {
        public UploadContext()
        {
        }
    }
}
