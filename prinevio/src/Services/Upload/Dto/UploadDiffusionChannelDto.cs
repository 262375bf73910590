/*
 * Diffusion channel of an uploaded document, described only by a code and a label.
 */
namespace prinevio.Sources.Services.Upload.Dto
{
    public class UploadDiffusionChannelDto : UploadNomenclatureDto
    { }
}
