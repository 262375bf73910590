/*
 * Controls an attachment upload dialog. ShowActionView receives a close command plus async
 * handlers for upload end and a new upload sent.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Input;

namespace prinevio.Sources.Services.StatusUpdate.Commons
{
    public interface IUploadAttachmentDialogService
    {
        void Init(bool forceReresh = false);
        Task Dismiss();
        Task ShowActionView(ICommand closeCommand, Func<Task> uploadEndCompletionHandler, Func<Task> uploadNewSentHandler);
        bool IsShowing { get; }
    }
}
