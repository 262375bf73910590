/*
 * Upload situation entry with only the inherited Code and Label.
 */
namespace prinevio.Sources.Model.Upload.Data
{
    public class UploadSituation : UploadNomenclature
    {
        public UploadSituation()
        {
        }
    }
}
