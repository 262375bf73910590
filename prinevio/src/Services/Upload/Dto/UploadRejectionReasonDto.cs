/*
 * Reason a document was rejected, given as a code and a label and attached to an upload status.
 */
namespace prinevio.Sources.Services.Upload.Dto
{

    public class UploadRejectionReasonDto : UploadNomenclatureDto
    { }
}
