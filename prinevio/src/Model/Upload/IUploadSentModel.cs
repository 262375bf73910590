using prinevio.Sources.Model.Paging;
using prinevio.Sources.Model.Upload.Data;

namespace prinevio.Sources.Model.Upload
{
    /// <summary>
    /// The paged list of the sent documents.
    /// </summary>
    public interface IUploadSentModel : IPaginableModel<UploadSummary>
    {
    }
}
