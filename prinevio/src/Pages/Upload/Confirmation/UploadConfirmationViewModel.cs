/*
 * Drives the confirmation step of the upload flow. It reads the conversion result from the shared
 * flow state manager's context and reports page appearance and each button action to the tracker.
 * Navigation is handed to the flow state manager: finishing or going back ends the flow, while a
 * new send advances to the next step. It also watches two attachment dialog services and can close
 * whichever one is showing.
 */
using prinevio.Sources.Model.Session;
using prinevio.Sources.Model.Upload.Data;
using prinevio.Sources.Res;
using prinevio.Sources.Services.Authenticated;
using prinevio.Sources.Services.Upload;
using SeldeTo.Analytics;
using System.Threading.Tasks;
using System.Windows.Input;
using NormeZo.Utils.Commands;
using prinevio.Sources.Services.StatusUpdate.Commons;

using IAttachmentDialogService = prinevio.Sources.Services.EnrichedActualization.ActionSheets.IUploadAttachmentDialogService;

namespace prinevio.Sources.Pages.Upload.Confirmation
{
    public class UploadConfirmationViewModel : UploadViewModelBase, IUploadConfirmationViewModel
    {
        readonly IUploadConfirmationPageTracker _tracker;
        readonly IUploadAttachmentDialogService _statusUpdateUploadAttachmentDialog;
        readonly IAttachmentDialogService _dacUploadAttachmentDialog;
        
        public UploadConfirmationViewModel(
            ISessionManager session,
            ILoginNavigationService navigationService,
            IUploadConfirmationPageTracker tracker,
            IUploadAttachmentDialogService statusUpdateUploadAttachmentDialog,
            IAttachmentDialogService dacUploadAttachmentDialog,
            IUploadFlowStateManager uploadFlowStateManager) :
            base(session, navigationService, uploadFlowStateManager)
        {
            _tracker = tracker;
            _statusUpdateUploadAttachmentDialog = statusUpdateUploadAttachmentDialog;
            _dacUploadAttachmentDialog = dacUploadAttachmentDialog;
        }

        /// <summary>
        /// This is not cached, so each read reflects whatever the flow context currently holds.
        /// </summary>
        public UploadConversionData ConversionData => UploadFlowStateManager.Context.ConversionData;

        /// <summary>
        /// Logs a page launch every time the child page appears, so returning to the page records
        /// another screen view.
        /// </summary>
        public override void OnChildAppearing()
        {
            SendEvent();
        }

        public override string Title => AppResources.UploadConfirmationTitle;

        protected void SendEvent()
        {
            _tracker.PageLaunched(this);
        }

        #region Commands

        ICommand _finishCommand;
        ICommand _newSentCommand;

        /// <summary>
        /// Created on first access and reused afterwards. The tracker call comes before Finish, so
        /// the click is logged even if ending the flow fails.
        /// </summary>
        public ICommand FinishCommand => _finishCommand ?? (_finishCommand = new ExclusiveCommand(async () =>
        {
            _tracker.EndButtonClicked(this);
            await Finish();
        }));

        public ICommand NewSentCommand => _newSentCommand ?? (_newSentCommand = new ExclusiveCommand(async () =>
        {
            _tracker.NewSentButtonClicked(this);
            await UploadFlowStateManager.GoToNext();
        }));

        /// <summary>
        /// Going back logs its own event but then ends the flow like FinishCommand instead of
        /// stepping back.
        /// </summary>
        public override Task GoBack()
        {
            _tracker.GoBackClicked(this);
            return Finish();
        }

        Task Finish()
        {
            return UploadFlowStateManager.End();
        }

        public bool HasActionViews =>
            _statusUpdateUploadAttachmentDialog.IsShowing || _dacUploadAttachmentDialog.IsShowing;

        ICommand _actionViewCloseCommand;
        public ICommand ActionViewCloseCommand => _actionViewCloseCommand ?? (_actionViewCloseCommand = new ExclusiveCommand(
            async () =>
            {
                // The two checks are independent, so when both dialogs are open the status update
                // dialog is dismissed first, then the other one.
                if (_statusUpdateUploadAttachmentDialog.IsShowing)
                {
                    await _statusUpdateUploadAttachmentDialog.Dismiss();
                }
                
                if (_dacUploadAttachmentDialog.IsShowing)
                {
                    await _dacUploadAttachmentDialog.DismissActionSheet();
                }
            }));

        #endregion
    }
}
