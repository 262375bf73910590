/*
 * Messenger notification carrying a connection state; BrasabexConnectionTask completes its pending
 * login task from it.
 */
using GalaSoft.MvvmLight.Messaging;

namespace prinevio.Messaging
{
    public class BrasabexConnectionMessage : NotificationMessage
    {
        public BrasabexConnectionMessage(BrasabexConnectionState state) : base(null)
        {
            ConnectionState = state;
        }

        public BrasabexConnectionState ConnectionState { get; private set; }
    }
}
