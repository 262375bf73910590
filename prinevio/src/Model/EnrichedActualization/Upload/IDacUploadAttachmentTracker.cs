/*
 * Tracker with one void callback, EndUpload, which receives the upload model.
 */
using prinevio.Sources.Model.EnrichedActualization.Upload;

namespace prinevio.Sources.Model.EnrichedActualization.Upload
{
    public interface IDacUploadAttachmentTracker
    {
        void EndUpload(IEnrichedActualizationAttachmentUploadModel vm);
    }
}
