/*
 * Notification with no payload; only its type matters to receivers.
 */
using GalaSoft.MvvmLight.Messaging;

namespace prinevio.Messaging
{
    public class UnmanagedUserTypeMessage : NotificationMessage
    {
        public UnmanagedUserTypeMessage() : base(null) { }
    }
}
