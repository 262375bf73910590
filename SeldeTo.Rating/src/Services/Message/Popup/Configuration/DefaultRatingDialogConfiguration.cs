/*
 * Settable holder of the rating popup's theme, title, message and three button labels, read
 * through IRatingDialogConfiguration, which exposes only getters.
 */
namespace SeldeTo.Rating.Services.Message.Popup.Configuration
{
    public class DefaultRatingDialogConfiguration : IRatingDialogConfiguration
    {
        public string PopupStyle { get; set; }

        //General
        public string PopupTitle { get; set; }

        public string PopupMessage { get; set; }

        //Actions
        public string PopupOkButton { get; set; }

        public string PopupCommentButton { get; set; }

        public string PopupCancelButton { get; set; }

    }
}
