using GalaSoft.MvvmLight.Messaging;

namespace prinevio.Sources.Messaging
{
    /// <summary>
    /// Declaration of "before upload Dac files" Message
    /// </summary>
    public class DacAttachmentBeforeUploadEndedMessage
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public DacAttachmentBeforeUploadEndedMessage() { }
    }
}
