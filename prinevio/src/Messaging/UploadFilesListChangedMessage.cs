using System.Collections.Generic;
using GalaSoft.MvvmLight.Messaging;
using SeldeTo.GED;

namespace prinevio.Sources.Messaging
{
    /// <summary>
    /// Upload Files List Changed Message
    /// </summary>
    public class UploadFilesListChangedMessage : NotificationMessage
    {
        /// <summary>
        /// Files changed
        /// </summary>
        public IList<IUploadableFile> Files { get; private set; }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="files">Files changed</param>
        public UploadFilesListChangedMessage(IList<IUploadableFile> files) : base(null)
        {
            // The list is stored as given, not copied. Both constructors leave the notification
            // text null.
            Files = files;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="files">Files changed</param>
        public UploadFilesListChangedMessage(object sender, IList<IUploadableFile> files) : base(sender, null)
        {
            // Same as above, but the sender is recorded so receivers can filter by it.
            Files = files;
        }
    }
}
