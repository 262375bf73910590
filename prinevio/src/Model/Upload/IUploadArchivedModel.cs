using prinevio.Sources.Model.Paging;
using prinevio.Sources.Model.Upload.Data;

namespace prinevio.Sources.Model.Upload
{
    /// <summary>
    /// The paged list of the archived documents.
    /// </summary>
    public interface IUploadArchivedModel : IPaginableModel<UploadSummary>
    {
    }
}
