using System;

namespace SeldeTo.Rating.Services.Message.Popup
{
    /// <summary>
    /// Adds one event per popup button on top of the generic message events.
    /// </summary>
    public interface IRatingPopupService : IRatingMessageService
    {
        event Action OnPopupResponseYes;
        event Action OnPopupResponseComment;

        event Action OnPopupResponseNo;

        /// <summary>
        /// The popup was closed without an answer.
        /// </summary>
        event Action OnPopupClosed;
    }
}
