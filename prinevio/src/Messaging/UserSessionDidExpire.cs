/*
 * Notification message for an expired user session, adding nothing beyond the base text and
 * optional sender.
 */
using GalaSoft.MvvmLight.Messaging;

namespace prinevio.Sources.Messaging
{
    public class UserSessionDidExpire : NotificationMessage
    {
        public UserSessionDidExpire(object sender, string msg) : base(sender, msg)
        {
        }

        public UserSessionDidExpire(string msg) : base(msg)
        {
        }
    }
}
