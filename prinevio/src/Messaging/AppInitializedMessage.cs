using GalaSoft.MvvmLight.Messaging;

namespace prinevio.Sources.Messaging
{
    /// <summary>
    /// Declaration of "App was initialized" Message
    /// </summary>
    public class AppInitializedMessage : NotificationMessage
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="sender">Sender</param>
        public AppInitializedMessage(object sender) 
            : base(sender, null) {}
    }
}
