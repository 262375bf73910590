/*
 * Code and label pair used as the base of the upload nomenclature classes.
 */
namespace prinevio.Sources.Model.Upload.Data
{
    public class UploadNomenclature
    {
        public string Code { get; set; }

        public string Label { get; set; }

        public UploadNomenclature()
        {
        }
    }
}
