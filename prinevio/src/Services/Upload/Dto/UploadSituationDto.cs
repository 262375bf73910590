/*
 * Situation referenced by a document type, carried only as a code and a label.
 */
namespace prinevio.Sources.Services.Upload.Dto
{
    public class UploadSituationDto : UploadNomenclatureDto
    { }
}
