/*
 * Bundle of popup callbacks with get-only properties, so they are set only by a constructor.
 */
using System;

namespace SeldeTo.Rating.Services.Message.Popup
{
    public class RatingPopupDelegate: IRatingPopupDelegate
    {
        /// <summary>
        /// This overload leaves PopupClosed null.
        /// </summary>
        public RatingPopupDelegate(Action doRating, Action sendOpinion, Action notNow)
        {
            DoRating = doRating;
            SendOpinion = sendOpinion;
            NotNow = notNow;
        }
        /// <summary>
        /// Sets all four callbacks; no argument is checked for null.
        /// </summary>
        public RatingPopupDelegate(Action doRating, Action sendOpinion, Action notNow, Action popupClosed)
        {
            DoRating = doRating;
            SendOpinion = sendOpinion;
            NotNow = notNow;
            PopupClosed = popupClosed;
        }

        public Action DoRating { get; }

        public Action SendOpinion { get; }

        public Action NotNow { get; }

        public Action PopupClosed { get; }
    }

}
