/*
 * Backs the carousel page that offers an upload. At construction it collects the code of every
 * attachment in the confirmation's full list. It also exposes lazily built commands that run the
 * done and go-to-upload actions supplied by the caller. The page reports IsUpload as true.
 */
using System;
using System.Collections.Generic;
using NormeZo.Utils.Commands;
using prinevio.Sources.Model.User;
using System.Threading.Tasks;

namespace prinevio.Sources.Pages.StatusUpdate.Confirmation.Attachment
{
    public class StatusUpdateConfirmationAttachmentUploadCarouselData : StatusUpdateConfirmationAttachmentCarouselData
    {
        ExclusiveCommand _doneCommand;
        ExclusiveCommand _goToUploadCommand;

        private readonly Func<Task> _doneAction;
        private readonly Func<Task> _uploadAction;

        public List<string> JustificatoryCodesForUpload { get; set; }

        public StatusUpdateConfirmationAttachmentUploadCarouselData(PeUserDeclarationConfirmation confirmation, Func<Task> doneAction, Func<Task> uploadAction) : base(confirmation)
        {
            // This step reads only the confirmation given to the base constructor, so it does not
            // depend on the two action fields assigned after it.
            SetJustificatoryCodesForUpload();
            _doneAction = doneAction;
            _uploadAction = uploadAction;
        }

        public string StatusUpdateConfirmationAttachmentUploadText => Res.AppResources.StatusUpdateConfirmationAttachmentUploadText;

        void SetJustificatoryCodesForUpload()
        {
            // If the confirmation or its list is null, the property is left null rather than set
            // to an empty list. An empty attachment list gives an empty list. Codes keep their
            // order, and duplicates are kept.
            var attachmentsList = Confirmation?.GetFullAttachmentsList();
            if (attachmentsList != null)
            {
                var list = new List<string>();
                foreach (var attachement in attachmentsList)
                {
                    list.Add(attachement.Code);
                }
                JustificatoryCodesForUpload = list;
            }
            else JustificatoryCodesForUpload = null;
        }

        /// <summary>
        /// Each command is built from its action on first read, and the same instance is returned
        /// after that.
        /// </summary>
        public ExclusiveCommand DoneCommand => _doneCommand ?? (_doneCommand = new ExclusiveCommand(_doneAction));
        public ExclusiveCommand GoToUploadCommand => _goToUploadCommand ?? (_goToUploadCommand = new ExclusiveCommand(_uploadAction));

        public override bool IsUpload => true;
    }
}
