using GalaSoft.MvvmLight.Messaging;
using prinevio.Sources.Model.Upload.Data;

namespace prinevio.Sources.Messaging
{
    /// <summary>
    /// Upload Document was confirmed Message
    /// </summary>
    public class UploadDocumentConfirmedMessage : NotificationMessage
    {
        /// <summary>
        /// Response (null if failure)
        /// </summary>
        public UploadConversionData ConversionData { get; private set; }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="conversionData">Conversion data (null if failure)</param>
        public UploadDocumentConfirmedMessage(UploadConversionData conversionData) : base(null)
        {
            // A null conversionData means the upload failed, so receivers must check for null.
            ConversionData = conversionData;
        }
    }
}
