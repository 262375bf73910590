/*
 * Tracks which supporting documents of a status-update confirmation still need uploading. The
 * required list comes from the two justificatory code lists in Data. Uploads are learned from
 * messenger messages: each confirmed upload adds its context and situation codes, and an
 * upload-ended message clears them. HasUploadedAllDocument compares the two sets by context and
 * situation.
 */
using GalaSoft.MvvmLight.Messaging;
using prinevio.Sources.Messaging;
using prinevio.Sources.Model.StatusUpdate.Data;
using prinevio.Sources.Model.Upload.Data;
using System.Collections.Generic;
using System.Linq;
using NormeZo.DI;

namespace prinevio.Sources.Model.User
{
    public class PeUserDeclarationConfirmation
    {
        public StatusUpdateConfirmationData Data { get; private set; }

        public List<StatusUpdateAttachmentData> UploadedAttachmentsCodeList { get; private set; }

        public PeUserDeclarationConfirmation(StatusUpdateConfirmationData data) : this(data, DependencyResolver.Current.Resolve<IMessenger>())
        {
        }

        public PeUserDeclarationConfirmation(StatusUpdateConfirmationData data, IMessenger messenger)
        {
            Data = data;
            // The third argument false means the messenger does not keep this object alive through
            // these registrations.
            messenger.Register<UploadDocumentConfirmedMessage>(this, HandleOnUploadDocumentConfirmed, false);
            messenger.Register<StatusUpdateUploadAttachmentEndedMessage>(this, HandleOnStatusUpdateUploadAttachmentEnded, false);
        }

        private void HandleOnUploadDocumentConfirmed(UploadDocumentConfirmedMessage message)
        {
            if (UploadedAttachmentsCodeList == null)
            {
                // The list is created on the first confirmation; null means nothing has been
                // recorded since creation or since the last upload-ended message.
                UploadedAttachmentsCodeList = new List<StatusUpdateAttachmentData>();
            }
            // A missing context, or context data that is not an upload status-update context,
            // leaves the matching code null.
            UploadedAttachmentsCodeList.Add(new StatusUpdateAttachmentData()
            {
                Context = message.ConversionData?.ContextData?.Context?.Value?.Code,
                Situation = (message.ConversionData?.ContextData as UploadStatusUpdateAndChangeContextData)?.Situation?.Value?.Code,
            });
        }

        private void HandleOnStatusUpdateUploadAttachmentEnded(StatusUpdateUploadAttachmentEndedMessage message)
        {
            UploadedAttachmentsCodeList = null;
        }

        public List<StatusUpdateAttachmentData> GetFullAttachmentsList()
        {
            // Null Data gives null, which the members below treat as nothing required; empty or
            // null code lists add nothing.
            if (Data == null)
            {
                return null;
            }

            List<StatusUpdateAttachmentData> output = new List<StatusUpdateAttachmentData>();

            if (Data.JustificatoryCodes1 != null && Data.JustificatoryCodes1.Count > 0)
            {
                output.AddRange(Data.JustificatoryCodes1);
            }

            if (Data.JustificatoryCodes2 != null && Data.JustificatoryCodes2.Count > 0)
            {
                output.AddRange(Data.JustificatoryCodes2);
            }

            // Distinct removes duplicates across both lists using the attachment type's equality.
            return output.Distinct().ToList();
        }

        public List<StatusUpdateAttachmentData> UploadableAttachmentsList
        {
            get
            {
                var attachments = GetFullAttachmentsList();

                if (attachments == null)
                {
                    return null;
                }

                var output = new List<StatusUpdateAttachmentData>();

                foreach (var attachment in attachments)
                {
                    // Attachments with the codes MAT or CHG are left out of what must be uploaded.
                    if (!attachment.Code.Equals("MAT") && !attachment.Code.Equals("CHG"))
                    {
                        output.Add(attachment);
                    }
                }

                return output;
            }
        }

        public bool HasUploadedAllDocument
        {
            get
            {
                var attachments = UploadableAttachmentsList;

                if (attachments != null)
                {
                    foreach (var attachment in attachments)
                    {
                        if (!IsUploaded(attachment))
                        {
                            return false;
                        }
                    }
                }

                // The result is true when no uploadable list exists or when every entry is
                // uploaded; an empty list also gives true.
                return true;
            }
        }

        public bool IsUploaded(StatusUpdateAttachmentData attachment)
        {
            if (UploadedAttachmentsCodeList != null)
            {
                foreach (var code in UploadedAttachmentsCodeList)
                {
                    // The static object.Equals is used, so a null context on both sides counts as
                    // a match.
                    if (Equals(code.Context, attachment.Context) && Equals(code.Situation, attachment.Situation))
                    {
                        return true;
                    }
                }
            }

            return false;
        }
    }
}
