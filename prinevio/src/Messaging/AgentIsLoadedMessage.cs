using GalaSoft.MvvmLight.Messaging;

namespace prinevio.Sources.Messaging
{
    /// <summary>
    /// Declaration of "Agent is loaded" Message
    /// </summary>
    public class AgentIsLoadedMessage : NotificationMessage
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="sender">Sender</param>
        public AgentIsLoadedMessage(object sender) 
            : base(sender, null) {}
    }
}
