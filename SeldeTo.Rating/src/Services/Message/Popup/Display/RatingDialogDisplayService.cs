/*
 * Builds a themed dialog from the configured title, message and button labels and hands it to the
 * dialog manager. The comment button runs SendOpinion, the cancel button runs NotNow and the ok
 * button runs DoRating, all taken from the delegate passed to Show. Each action is read once when
 * Show runs, and that value is what the button keeps.
 */
using SeldeTo.Rating.Services.Message.Popup.Configuration;
using NormeZo.Dialogs;
using NormeZo.LoggerFacade;

namespace SeldeTo.Rating.Services.Message.Popup.Display
{
    public class RatingDialogDisplayService : IRatingPopupDisplayService
    {
        private readonly IRatingDialogConfiguration _configuration;
        private readonly IDialogManager _dialogManager;

        public RatingDialogDisplayService(IRatingDialogConfiguration configuration, IDialogManager dialogManager)
        {
            _configuration = configuration;
            _dialogManager = dialogManager;
        }

        public void Show(IRatingPopupDelegate builder)
        {
            var md = new DialogConfig(_configuration.PopupTitle, _configuration.PopupMessage)
                .WithTheme(_configuration.PopupStyle)
                .WithOtherButton(_configuration.PopupCommentButton, builder.SendOpinion)
                .WithCancelButton(_configuration.PopupCancelButton, builder.NotNow)
                .WithOkButton(_configuration.PopupOkButton, builder.DoRating);
            _dialogManager.ShowMessage(md, 1000);
        }
    }
}
