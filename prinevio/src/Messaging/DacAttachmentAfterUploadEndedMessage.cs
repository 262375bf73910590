using GalaSoft.MvvmLight.Messaging;

namespace prinevio.Sources.Messaging
{
    /// <summary>
    /// Declaration of "after upload Dac files" Message
    /// </summary>
    public class DacAttachmentAfterUploadEndedMessage
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public DacAttachmentAfterUploadEndedMessage() { }
    }
}
