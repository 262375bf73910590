/*
 * Upload context identified only by the inherited code and label.
 */
namespace prinevio.Sources.Services.Upload.Dto
{
    public class UploadContextDto : UploadNomenclatureDto
    { }
}
