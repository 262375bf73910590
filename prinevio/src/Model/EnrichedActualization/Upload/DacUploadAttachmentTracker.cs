/*
 * Forwards the end of an attachment upload to the analytics proxy as one event keyed by
 * EndUploadKey, passing the upload model itself as the event data.
 */
using SeldeTo.Analytics;

namespace prinevio.Sources.Model.EnrichedActualization.Upload
{
    public class DacUploadAttachmentTracker : IDacUploadAttachmentTracker
    {
        public const string EndUploadKey = "DacUploadAttachmentTracker.endUpload";

        private readonly IAnalyticsProxy _proxy;

        public DacUploadAttachmentTracker(IAnalyticsProxy proxy)
        {
            _proxy = proxy;
        }

        public void EndUpload(IEnrichedActualizationAttachmentUploadModel vm)
        {
            _proxy.Event(EndUploadKey, vm);
        }
    }
}
