using GalaSoft.MvvmLight.Messaging;

namespace prinevio.Sources.Messaging
{
    /// <summary>
    /// Upload Document List Needs Refresh Message
    /// </summary>
    public class UploadDocumentListNeedsRefreshMessage : NotificationMessage
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public UploadDocumentListNeedsRefreshMessage() : base(null)
        {
        }
    }
}
