/*
 * Notification message carrying a document id, stored both as the notification text and in
 * IdDocument, with an optional sender.
 */
using GalaSoft.MvvmLight.Messaging;

namespace prinevio.Sources.Messaging
{
    public class UploadDocumentArchivedMessage : NotificationMessage
    {
        /// <summary>
        /// Assigned only in the constructors below.
        /// </summary>
        public string IdDocument { get; private set; }

        public UploadDocumentArchivedMessage(string idDoc) : base(idDoc)
        {
            IdDocument = idDoc;
        }

        public UploadDocumentArchivedMessage(object sender, string idDoc) : base(sender, idDoc)
        {
            IdDocument = idDoc;
        }
    }
}
