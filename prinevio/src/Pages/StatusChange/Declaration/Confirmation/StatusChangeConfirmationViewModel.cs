/*
 * View model for the status change confirmation page. Each time the page appears, it reports a
 * page launch. It shows texts taken from StatusChange and offers two commands. Finish goes back to
 * the root page. Upload-now starts the upload flow with context "2" and passes a callback that
 * opens the upload list and then trims the navigation stack back to HomePage.
 * NeedDocumentUploadable decides from the status change and the config whether uploading is
 * offered.
 */
using System;
using SeldeTo.Core.Commands;
using SeldeTo.Core.Config;
using SeldeTo.Core.Services.Navigation;
using SeldeTo.Core.Session;
using prinevio.Sources.Extensions;
using prinevio.Sources.Model.Config;
using prinevio.Sources.Model.User;
using prinevio.Sources.Res;
using prinevio.Sources.Services.Upload;
using prinevio.Sources.Domains.Upload;
using prinevio.Sources.Model.Session;
using prinevio.Sources.Services.Authenticated;

namespace prinevio.Sources.Pages.StatusChange.Declaration.Confirmation
{
    public class StatusChangeConfirmationViewModel : StatusChangeDeclarationViewModelBase
    {
        #region constructor

        public StatusChangeConfirmationViewModel(ISessionManager session,
            ILoginNavigationService navigationService,
            StatusChangeConfirmationPageTracker tracker,
            IUploadFlowManager uploadFlowManager,
            IConfigProvider configManager)
            : base(session, navigationService)
        {
            _tracker = tracker;
            _uploadFlowManager = uploadFlowManager;
            _configManager = configManager;
        }
        #endregion

        public override void OnChildAppearing ()
        {
            // The base handler runs first, so each appearance sends exactly one launch event after
            // base setup.
            base.OnChildAppearing ();
            SendEvent ();
        }

        #region analytics

        private void SendEvent ()
        {
            _tracker.PageLaunched (this);
        }

        #endregion

        /// <summary>
        /// Unlike the other properties, this reads StatusChange without a null check, so
        /// StatusChange must be set before it is read.
        /// </summary>
        public override int CurrentStep => StatusChange.NumberOfStep;

        /// <summary>
        /// Gives null when StatusChange or its label is null; otherwise the label is lowercased
        /// with the current culture.
        /// </summary>
        public string StatusChangeTitle => StatusChange?.ListItemLabel?.ToLower();
        public string StatusChangeConfirmationText => StatusChange?.ConfirmationPageText;
        public string StatusChangeConfirmationUploadText => AppResources.StatusChangeConfirmationUploadText;
        public string StatusChangeConfirmationPageTextTitle => StatusChange?.ConfirmationPageTextTitle;
        /// <summary>
        /// Built on first read and cached in _finishCommand, so every binding gets the same
        /// instance.
        /// </summary>
        public ExclusiveRelayCommand FinishCommand =>  _finishCommand ??  (_finishCommand = new ExclusiveRelayCommand(async () =>
        {
            _tracker.UploadLaterButtonClicked(this);
            await NavigationService.GoBackToRoot(true);
        }));
		
        public ExclusiveRelayCommand GoToUploadCommand =>  _goToUploadCommand ??  (_goToUploadCommand = new ExclusiveRelayCommand(async () =>
        {
            _tracker.UploadNowButtonClicked(this);

            // Only context "2" is preselected, leaving situation and document type null; the flow
            // manager decides when the callback runs.
            await _uploadFlowManager.BeginUploadFlow(UploadDocumentTypeSelection.WithContext("2"), false, async () =>
            {
                try
                {
                    await _uploadFlowManager.GoToList();
                    // Runs only after GoToList finishes; if GoToList throws
                    // OperationCanceledException, the stack is left unchanged and the cancellation
                    // is just logged.
                    NavigationService.RemovePreviousPagesTo("HomePage");
                }
                catch(System.OperationCanceledException)
                {
                    Logger.Information("StatusChangeConfirmationViewModel->GoToUploadCommand : _uploadFlowManager.GoToList() was cancelled by user");
                }
            });

        }));

        public override string Title => AppResources.StatusChangeConfirmationPageTitle;

		/// <summary>
		/// All four conditions must hold; a null StatusChange gives false before the config is
		/// checked.
		/// </summary>
		public bool NeedDocumentUploadable => StatusChange != null && StatusChange.NeedDocumentUploadable && _configManager.IsUploadOpen && _configManager.Status == ConfigStatus.OK;

		#region private fields

        /// <summary>
        /// Serilog logger tagged with this class as its source context.
        /// </summary>
        private Serilog.ILogger Logger = Serilog.Log.ForContext<StatusChangeConfirmationViewModel>();
        private ExclusiveRelayCommand _finishCommand;
        private ExclusiveRelayCommand _goToUploadCommand;
        private readonly StatusChangeConfirmationPageTracker _tracker;

        private readonly IUploadFlowManager _uploadFlowManager;
        private readonly IConfigProvider _configManager;

        #endregion
    }
}
