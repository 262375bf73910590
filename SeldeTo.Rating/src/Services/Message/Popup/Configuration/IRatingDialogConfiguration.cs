/*
 * Read-only theme and texts for the rating dialog; the display service maps each button label to
 * one delegate action.
 */
namespace SeldeTo.Rating.Services.Message.Popup.Configuration
{
    public interface IRatingDialogConfiguration
    {
        string PopupStyle { get; }
        //General
        string PopupTitle { get; }

        string PopupMessage { get; }

        //Actions
        string PopupOkButton { get; }

        string PopupCommentButton { get; }

        string PopupCancelButton { get; }
    }
}
