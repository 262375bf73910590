using GalaSoft.MvvmLight.Messaging;
using prinevio.Sources.Model.StatusUpdate.Data;

namespace prinevio.Sources.Messaging
{
    /// <summary>
    /// UpdateStatus was done Message
    /// </summary>
    public class StatusUpdateDoneUpdateStatusMessage : NotificationMessage
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="response">Response (null if failure)</param>
        public StatusUpdateDoneUpdateStatusMessage(StatusUpdateSaveEvtResponseData response) : base(null)
        {
            // A null response means the status update failed, so receivers must check for null.
            Response = response;
        }

        /// <summary>
        /// Response (null if failure)
        /// </summary>
        public StatusUpdateSaveEvtResponseData Response { get; }
    }
}
