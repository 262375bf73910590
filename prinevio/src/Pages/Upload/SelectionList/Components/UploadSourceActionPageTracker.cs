/*
 * Reports the three upload-source outcomes to analytics. Each method sends a fixed event key
 * together with the view model through the injected proxy.
 */
using SeldeTo.Analytics;

using prinevio.Sources.Pages.Upload.SelectionList.Components;

namespace prinevio.Sources.Pages.Upload.SelectionList.Components
{
    public class UploadSourceActionPageTracker
    {
        /// <summary>
        /// All three keys share the same class-name prefix.
        /// </summary>
        public const string PhotoTakenKey   = "UploadSourceActionPageTracker.photoTaken";
        public const string PhotoPickedKey  = "UploadSourceActionPageTracker.photoPicked";
        public const string FilePickedKey   = "UploadSourceActionPageTracker.filePicked";

        private readonly IAnalyticsProxy _proxy;

        public UploadSourceActionPageTracker(IAnalyticsProxy proxy) { _proxy = proxy; }

        /// <summary>
        /// These methods are virtual, so a subclass can change or extend what is reported.
        /// </summary>
        public virtual void PhotoPicked (UploadSourceActionViewModel vm) { _proxy.Event (PhotoPickedKey, vm); }
        public virtual void PhotoTaken  (UploadSourceActionViewModel vm) { _proxy.Event (PhotoTakenKey, vm); }
        public virtual void FilePicked  (UploadSourceActionViewModel vm) { _proxy.Event (FilePickedKey, vm); }
    }
}
