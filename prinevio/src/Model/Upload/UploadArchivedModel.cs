/*
 * The archived-documents list. It reuses the shared paginated loading and asks the service only
 * for archived documents.
 */
using prinevio.Sources.Services.Upload;
using prinevio.Sources.Model.Session;

namespace prinevio.Sources.Model.Upload
{
    public class UploadArchivedModel : UploadPaginableModelBase, IUploadArchivedModel
    {
        public UploadArchivedModel(IUploadService uploadService, ISessionManager session) : base(uploadService, session)
        {
        }

        protected override bool IsArchived => true;
    }
}
