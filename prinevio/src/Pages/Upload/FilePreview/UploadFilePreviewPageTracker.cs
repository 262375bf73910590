/*
 * Forwards analytics for the upload file preview screen to an analytics proxy. Each call pairs a
 * fixed key with the view model that triggered it. Page launch goes through Screen, while deletion
 * and replacement go through Event.
 */
using SeldeTo.Analytics;

namespace prinevio.Sources.Pages.Upload.FilePreview
{
    public class UploadFilePreviewPageTracker
    {
        public const string PageLaunchedKey = "UploadFilePreviewPageTracker.pageLaunched";
        public const string FileDeletedKey = "UploadFilePreviewPageTracker.fileDeleted";
        public const string FileReplacedKey = "UploadFilePreviewPageTracker.fileReplaced";

        /// <summary>
        /// Set once in the constructor and used by all three methods.
        /// </summary>
        private readonly IAnalyticsProxy _proxy;

        public UploadFilePreviewPageTracker(IAnalyticsProxy proxy)
        {
            _proxy = proxy;
        }

        public virtual void PageLaunched(UploadFilePreviewViewModel vm)
        {
            _proxy.Screen(PageLaunchedKey, vm);
        }

        public virtual void FileDeleted(UploadFilePreviewViewModel vm)
        {
            _proxy.Event(FileDeletedKey, vm);
        }

        public virtual void FileReplaced(UploadFilePreviewViewModel vm)
        {
            _proxy.Event(FileReplacedKey, vm);
        }
    }
}
