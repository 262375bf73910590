/*
 * Drives the upload home menu item. The primary command opens the upload list. The secondary
 * command starts the send-files flow, and a signed-out user is sent to login first. When the
 * model's new-status flag changes, a refresh is requested. Every refresh raises the view model's
 * own new-status property and then runs the base refresh. The secondary open, available and
 * loading flags copy the primary ones. Both features resolve to the upload feature.
 */
using prinevio.Sources.Model.Session;
using prinevio.Sources.Model.Upload;
using prinevio.Sources.Services.Authenticated;
using prinevio.Sources.Services.Pages.Features;
using prinevio.Sources.Services.Upload;
using System;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Windows.Input;
using NormeZo.Dialogs;
using NormeZo.LoggerFacade;
using NormeZo.Utils.Commands;

namespace prinevio.Sources.Pages.Home.MenuItems.Upload
{
    public class HomeUploadMenuItemViewModel : HomeMenuItemViewModelBase<IUploadModel>
    {
        readonly ILogger Logger = Log.ForContext<HomeUploadMenuItemViewModel>();

        /// <summary>
        /// Both commands are created on first read and cached, so the view always gets the same
        /// instance.
        /// </summary>
        private ExclusiveCommand _goToUploadCommand;
        private ExclusiveCommand _goToUploadSendFilesPageCommand;

        private readonly IUploadFlowStateManager _uploadFlowManager;

        public HomeUploadMenuItemViewModel(ISessionManager session, ILoginNavigationService navigationService, IDialogManager dialogManager, IUploadModel uploadModel, IHomePageTracker tracker,
               IUploadFlowStateManager uploadFlowManager) : base(session, navigationService, uploadModel, dialogManager, tracker)
        {
            _uploadFlowManager = uploadFlowManager;
        }

        /// <summary>
        /// Adds the new-status flag to the model properties that request a refresh; all other names
        /// still go through the base check on pending update and status.
        /// </summary>
        protected override void ModelPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals(nameof(Model.HasDocumentWithNewStatus)))
            {
                SetNeedRefresh();
            }
            else
            {
                base.ModelPropertyChanged(sender, e);
            }
        }

        public override void SetNeedRefresh()
        {
            // Raised on every refresh, whatever caused it, so views that read the new-status flag
            // pick up its current value.
            RaisePropertyChanged(() => HasDocumentWithNewStatus);
            base.SetNeedRefresh();
        }

        public override bool IsSecondaryServiceOpen => IsServiceOpen;
        public override bool IsSecondaryServiceAvailable => IsServiceAvailable;
        public override bool IsSecondaryServiceLoading => IsLoading;
        public virtual bool HasDocumentWithNewStatus => Model.HasDocumentWithNewStatus;

        public override ICommand Command => _goToUploadCommand ?? (_goToUploadCommand = new ExclusiveCommand(async () =>
                                                    {
                                                        // Taps during session restore are ignored: nothing
                                                        // is tracked and no navigation happens.
                                                        if (Session.IsRestoringSession())
                                                            return;

                                                        BaseTracker.UploadItemClicked(ParentViewModel);

                                                        await NavigationService.NavigateTo("UploadListPage");
                                                    }));

        public override ICommand SecondaryActionCommand => GoToUploadSendFilesPageCommand();
        private ICommand GoToUploadSendFilesPageCommand() => _goToUploadSendFilesPageCommand ?? (_goToUploadSendFilesPageCommand = new ExclusiveCommand(
                async () =>
                {
                    if (Session.IsRestoringSession())
                        return;

                    BaseTracker.UploadSendFilesItemClicked(ParentViewModel);

                    // The current page is captured before any login navigation, so the flow gets
                    // the page that was current when the user tapped.
                    var rootPageData = NavigationService.Current;

                    if (IsLoggedIn)
                    {
                        await GoToUploadSendFiles(rootPageData);
                    }
                    else
                    {
                        // The callback starts the flow only after a successful login. If login
                        // fails or the user cancels the flow, mustNavigationStop stays false and
                        // the app navigates back.
                        await NavigationService.Login(new RedirectAfterLogin(async connectionResult =>
                        {
                            var mustNavigationStop = false;
                            if (connectionResult == SeldeTo.Connect.Services.ConnectionResult.SUCCEED)
                                mustNavigationStop = await GoToUploadSendFiles(rootPageData);

                            if (!mustNavigationStop)
                                await NavigationService.GoBack();
                        }));
                    }
                }
            ));

        /// <summary>
        /// Returns true once the flow has started and false if the user cancelled it; any other
        /// exception is not caught here.
        /// </summary>
        private async System.Threading.Tasks.Task<bool> GoToUploadSendFiles(NormeZo.Forms.Extras.Navigations.PageMetadata rootPageData)
        {
            try
            {
                await _uploadFlowManager.Start(null, rootPageData);
                return true;
            }
            catch (OperationCanceledException)
            {
                Logger.Info("UploadContextSelectionFlowState->GoToUploadSendFiles : _uploadFlowStateManager.Start() was cancelled by user");
            }
            return false;
        }

        /// <summary>
        /// The primary and secondary actions both map to the upload feature.
        /// </summary>
        public override IFeature PrimaryFeature => Features.UPLOAD;
        public override IFeature SecondaryFeature => Features.UPLOAD;
    }
}
