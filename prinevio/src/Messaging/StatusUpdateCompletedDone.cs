/*
 * Message with no notification text; AppManager reacts to it after a status update.
 */
using GalaSoft.MvvmLight.Messaging;

namespace prinevio.Sources.Messaging {
    public class StatusUpdateCompletedDone : NotificationMessage {
        public StatusUpdateCompletedDone()
            : base(null) {
        }
    }
}
