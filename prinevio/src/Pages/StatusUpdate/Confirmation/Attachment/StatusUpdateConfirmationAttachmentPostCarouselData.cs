/*
 * Backs the carousel page shown for posting, which displays the user's identifier in a login-info
 * line and runs a done action given by the caller. For accessibility the identifier is spelled out
 * one character at a time, and the done command is built once and then reused. The page reports
 * IsUpload as false.
 */
using System;
using NormeZo.Utils.Commands;
using prinevio.Sources.Model.User;
using System.Threading.Tasks;

namespace prinevio.Sources.Pages.StatusUpdate.Confirmation.Attachment
{
    public class StatusUpdateConfirmationAttachmentPostCarouselData : StatusUpdateConfirmationAttachmentCarouselData
    {
        readonly string _userId;
        readonly Func<Task> _doneAction;

        public StatusUpdateConfirmationAttachmentPostCarouselData(PeUserDeclarationConfirmation confirmation, string userId, Func<Task> doneAction)
            : base(confirmation)
        {
            _userId = userId;
            _doneAction = doneAction;
        }

        public string LoginInfoText => string.Format(Res.AppResources.StatusUpdateConfirmationAttachmentLoginInfoText, _userId);


        public string LoginInfoAccessibilityText
        {
            get
            {
                // The identifier is split apart so a screen reader reads it character by
                // character. A null, empty or whitespace-only identifier is left unchanged.
                string code = _userId;
                try
                {
                    if (!string.IsNullOrWhiteSpace(code))
                    {
                        // Walking from the end leaves the lower indexes valid, since each insert
                        // only shifts the characters after it. Example: "ABC" becomes "AB, C" at
                        // i=2, then "A, B, C" at i=1. Stopping at i>0 keeps a separator from
                        // appearing before the first character.
                        for (int i = code.Length - 1; i > 0; i--)
                        {
                            code = code.Insert(i, ", ");
                        }
                    }
                }
                catch
                {
                    // On any failure the raw identifier is used, so the accessibility text is
                    // still produced.
                    code = _userId;
                }

                return "Important, " + string.Format(Res.AppResources.StatusUpdateConfirmationAttachmentLoginInfoAccessibilityText, code);
            }
        }

        ExclusiveCommand _doneCommand;
        /// <summary>
        /// The command is created on first read from the done action and then kept, so every
        /// binding shares one instance.
        /// </summary>
        public ExclusiveCommand DoneCommand => _doneCommand ?? (_doneCommand = new ExclusiveCommand(_doneAction));

        public override bool IsUpload => false;

    }
}
