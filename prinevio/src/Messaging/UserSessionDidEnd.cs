using GalaSoft.MvvmLight.Messaging;

namespace prinevio.Sources.Messaging
{
    /// <summary>
    /// Declaration of "Session was ended" Message
    /// </summary>
    public class UserSessionDidEnd : NotificationMessage
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="msg">Message</param>
        public UserSessionDidEnd(object sender, string msg) 
            : base(sender, msg) {}

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="msg">Message</param>
        public UserSessionDidEnd(string msg) 
            : base(msg) {}
    }
}
