/*
 * Set of callbacks a rating popup can run: one for each choice, plus a closing callback.
 */
using System;

namespace SeldeTo.Rating.Services.Message.Popup
{
    public interface IRatingPopupDelegate
    {
        Action DoRating { get; }
        Action SendOpinion { get; }
        Action NotNow { get; }
        Action PopupClosed { get; }
    }
}
