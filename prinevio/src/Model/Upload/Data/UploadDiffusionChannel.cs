/*
 * Upload diffusion channel entry with only the inherited Code and Label.
 */
namespace prinevio.Sources.Model.Upload.Data
{
    public class UploadDiffusionChannel : UploadNomenclature
    {
        public UploadDiffusionChannel()
        {
        }
    }
}
