/*
 * Drives upload flow navigation. It starts the flow with an optional selection, an edit lock and a
 * completion handler, moves to the list or to context selection, and ends from specific pages.
 * EndFromSelectionList is the only synchronous step.
 */
using System;
using System.Threading.Tasks;
using Xamarin.Forms;

using prinevio.Sources.Domains.Upload;

namespace prinevio.Sources.Services.Upload
{
    public interface IUploadFlowManager
    {
        Task BeginUploadFlow(
            UploadDocumentTypeSelection selection = null,
            bool isEditLocked = false,
            Func<Task> endCompletionHandler = null);

        Task GoToList();

        Task EndFromConfirmation();
        Task EndFromIntroduction();

        Task EndFromContextSelection();
        void EndFromSelectionList();

        Task NewSentFromConfirmation();
        Task GoToContextSelection();
    }
}
