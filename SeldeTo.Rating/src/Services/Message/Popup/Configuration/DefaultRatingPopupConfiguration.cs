/*
 * Mutable IRatingPopupConfiguration with a public setter for every text, used by RatingModule as
 * its starting configuration.
 */
namespace SeldeTo.Rating.Services.Message.Popup.Configuration
{
    public class DefaultRatingPopupConfiguration : IRatingPopupConfiguration
    {
        /// <summary>
        /// Every property starts null until set. RatingPopupService passes these values unchanged
        /// into the dialog and the feedback mail.
        /// </summary>
        public DefaultRatingPopupConfiguration()
        {
        }

        public string PopupTitle { get; set; }
        public string PopupMessage { get; set; }
        public string PopupOkButton { get; set; }
        public string PopupCommentButton { get; set; }
        public string PopupCancelButton { get; set; }
        public string GiveOpinionMailComposerContact { get; set; }
        public string GiveOpinionMailComposerSubject { get; set; }
        public string GiveOpinionMailComposerBodyFormat { get; set; }
        public string GiveOpinionMailComposerBodyAppName { get; set; }
        public string PopupStyle { get; set; }
    }
}
