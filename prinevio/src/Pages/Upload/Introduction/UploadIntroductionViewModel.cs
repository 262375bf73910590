/*
 * Runs the introduction step of an upload flow. It builds a loading context whose load action
 * reports loaded at once, sends page-launch and button events to a tracker, and moves the shared
 * flow state manager forward, back or to its end. Cancel and back ask for confirmation only when
 * files are already selected, and going back also resets the file selection.
 */
using System;
using System.Threading.Tasks;
using NormeZo.Dialogs;
using NormeZo.Utils.Commands;
using prinevio.Sources.Model.Session;
using prinevio.Sources.Pages.Component.Loading;
using prinevio.Sources.Res;
using prinevio.Sources.Services.Authenticated;
using prinevio.Sources.Services.Upload;

namespace prinevio.Sources.Pages.Upload.Introduction
{
    public class UploadIntroductionViewModel : UploadViewModelBase
    {
        ExclusiveCommand _nextCommand;
        ExclusiveCommand _cancelCommand;

        readonly UploadIntroductionPageTracker _tracker;
        readonly IDialogManager _dialogManager;
        private ILoadingViewViewModel _loadingVm;

        public UploadIntroductionViewModel(ISessionManager session, ILoginNavigationService navigationService, IUploadFlowStateManager uploadFlowStateManager,
            IDialogManager dialogManager, UploadIntroductionPageTracker tracker) : base(session, navigationService, uploadFlowStateManager)
        {
            _dialogManager = dialogManager;
            _tracker = tracker;
        }

        /// <summary>
        /// Must run before the view binds to LoadingContext, since the constructor leaves it null.
        /// </summary>
        public void Init()
        {
            // Dark loading display unless this is the first step of the flow
            LoadingState loadingInitState = UploadFlowStateManager.Context.CurrentStep > 1 ? LoadingState.LOADING : LoadingState.LOADING;
            LoadingContext = new LoadingViewViewModel(Session, NavigationService, LoadDataAction, 500, loadingInitState);
        }

        /// <summary>
        /// Each read returns a new delegate that does no work and reports LOADED at once.
        /// </summary>
        public Func<Task<LoadingViewNextState>> LoadDataAction => () =>
        {
            var nextState = new LoadingViewNextState(LoadingState.LOADED);
            return Task.FromResult(nextState);
        };

        /// <summary>
        /// The launch event is sent every time the page appears, not once per instance.
        /// </summary>
        public override void OnChildAppearing()
        {
            SendEvent();
        }

        protected void SendEvent()
        {
            _tracker.PageLaunched(this);
        }

        /// <summary>
        /// The command is created on first read and cached in the field, so later reads return the
        /// same instance.
        /// </summary>
        public ExclusiveCommand NextCommand => _nextCommand ?? (_nextCommand = new ExclusiveCommand(async () =>
        {
            _tracker.NextButtonClicked(this);
            await UploadFlowStateManager.GoToNext();
        }));

        public ExclusiveCommand CancelCommand => _cancelCommand ?? (_cancelCommand = new ExclusiveCommand(async () =>
        {
            // Tracking and ending the flow happen only when nothing is selected or the user
            // confirms.
            bool goBack = await ShowConfirmPopupIfNeeded();
            if (goBack)
            {
                _tracker.CancelButtonClicked(this);
                await UploadFlowStateManager.End();
            }
        }));

        async Task<bool> ShowConfirmPopupIfNeeded()
        {
            // A null anywhere in this chain gives a null count, and null > 0 is false, so no
            // dialog is shown and the method returns true.
            int? anyFileSelected = ConversionData?.SelectionFilesData?.Files?.Value?.Count;
            if (anyFileSelected > 0)
            {
                if (!await _dialogManager.ShowMessageAsync(AppResources.UploadAbordSelectionFilePopupMessage,
                    AppResources.UploadAbordSelectionFilePopupTitle,
                    AppResources.UploadAbordSelectionFilePopupOkButton,
                    AppResources.UploadAbordSelectionFilePopupCancelButton))
                    return false;
            }

            return true;
        }

        public override async Task GoBack()
        {
            bool goBack = await ShowConfirmPopupIfNeeded();
            if (goBack)
            {
                _tracker.GoBack(this);
                await UploadFlowStateManager.GoToPrevious();
                // The selection is cleared only after GoToPrevious completes, and only when the
                // context and its conversion data exist.
                if (UploadFlowStateManager.Context?.ConversionData != null)
                {
                    UploadFlowStateManager.Context.ConversionData.SelectionFilesData = new Model.Upload.Data.UploadSelectionFilesData();
                }
            }
        }

        public override string Title => AppResources.UploadIntroductionTitle;

        public Model.Upload.Data.UploadConversionData ConversionData => UploadFlowStateManager.Context?.ConversionData;

        public string UploadIntroductionNumberSendingItemText => ConversionData.ContextData.IntroductionNumberSendingItemText;

        public ILoadingViewViewModel LoadingContext
        {
            get => _loadingVm;
            set
            {
                // Setting the same instance again raises no change notification.
                if (value != _loadingVm)
                {
                    _loadingVm = value;
                    RaisePropertyChanged(() => LoadingContext);
                }
            }
        }
    }
}
