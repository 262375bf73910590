using GalaSoft.MvvmLight.Messaging;

namespace SeldeTo.Connect.Messaging
{
    /// <summary>
    /// Sent by the web connection page to tell the waiting connection task how the sign-in ended.
    /// </summary>
    internal class ConnectionMessage : NotificationMessage
    {
        public ConnectionMessage(ConnectionState state) : base(null)
        {
            ConnectionState = state;
        }

        public ConnectionState ConnectionState { get; private set; }
    }
}
