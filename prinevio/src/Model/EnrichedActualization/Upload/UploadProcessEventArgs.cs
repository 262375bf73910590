/*
 * Event data naming the single attachment an upload-process event concerns. It is set once in the
 * constructor.
 */
using System;
using prinevio.Sources.Model.EnrichedActualization.Data;

namespace prinevio.Sources.Model.EnrichedActualization.Upload
{
    public class UploadProcessEventArgs : EventArgs
    {
        public UploadProcessEventArgs(DacAttachmentData attachment)
        {
            Attachment = attachment;
        }

        public DacAttachmentData Attachment { get; }
    }
}
