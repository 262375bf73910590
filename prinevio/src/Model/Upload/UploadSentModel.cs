/*
 * The sent-documents list. It reuses the shared paginated loading and asks the service only for
 * documents that are not archived.
 */
using prinevio.Sources.Model.Session;
using prinevio.Sources.Services.Upload;

namespace prinevio.Sources.Model.Upload
{
    public class UploadSentModel : UploadPaginableModelBase, IUploadSentModel
    {
        public UploadSentModel(IUploadService uploadService, ISessionManager session) : base(uploadService, session)
        {
        }

        protected override bool IsArchived => false;
    }
}
