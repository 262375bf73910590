/*
 * Read-only texts and style that the popup service uses for its dialog and feedback mail.
 */
namespace SeldeTo.Rating.Services.Message.Popup.Configuration
{
    public interface IRatingPopupConfiguration
    {
        string PopupStyle { get; }
        string PopupTitle { get; }
        string PopupMessage { get; }
        string PopupOkButton { get; }
        string PopupCommentButton { get; }
        string PopupCancelButton { get; }
        string GiveOpinionMailComposerContact { get; }
        string GiveOpinionMailComposerSubject { get; }
        /// <summary>
        /// Used as a string.Format pattern: {0} manufacturer, {1} model, {2} device version, {3}
        /// app name, {4} market version.
        /// </summary>
        string GiveOpinionMailComposerBodyFormat { get; }
        string GiveOpinionMailComposerBodyAppName { get; }
    }
}
