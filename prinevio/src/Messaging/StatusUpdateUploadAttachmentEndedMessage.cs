using GalaSoft.MvvmLight.Messaging;
using prinevio.Sources.Model.StatusUpdate.Data;

namespace prinevio.Sources.Messaging
{
    /// <summary>
    /// Upload attachment ended Message
    /// </summary>
    public class StatusUpdateUploadAttachmentEndedMessage : NotificationMessage
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public StatusUpdateUploadAttachmentEndedMessage() : base(null)
        {
        }
    }
}
