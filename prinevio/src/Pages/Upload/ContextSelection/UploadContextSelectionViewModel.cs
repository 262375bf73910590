/*
 * Lets the user pick one of two upload contexts, found by code "1" or "7" in the upload model's
 * context list, and stores the choice in the shared flow state before advancing. Init preselects
 * an item from any context the flow already holds and sets up a loading view that finishes at
 * once. Other commands end the flow or open a web page in-app, and tracker calls record the taps.
 */
using prinevio.Sources.Model.Session;
using prinevio.Sources.Services.Authenticated;
using System.Threading.Tasks;
using System.Collections.Generic;
using prinevio.Sources.Services.Upload;
using prinevio.Sources.Res;
using prinevio.Sources.Model.Upload;
using System;
using NormeZo.Dialogs;
using prinevio.Sources.Pages.Component.Loading;
using NormeZo.Utils.Commands;
using NormeZo.CrossDevice;
using prinevio.Sources.Model.Upload.Data;
using System.Linq;
using prinevio.Sources.Services.Upload.Dto;
using prinevio.Sources.Analytics.OpenUrlInApp;

namespace prinevio.Sources.Pages.Upload.ContextSelection
{
    public class UploadContextSelectionViewModel : UploadViewModelBase
	{
		/// <summary>
		/// Commands are built lazily on first access and cached in these fields, so bindings reuse
		/// one instance.
		/// </summary>
		private ExclusiveCommand _nextCommand;
        private ExclusiveCommand _cancelCommand;
        private ExclusiveCommand _goToWebsiteCommand;
		

		readonly IUploadModel _uploadModel;
		readonly IDialogManager _dialogManager;
        readonly UploadContextSelectionPageTracker _tracker;
        readonly OpenUrlTracker _openUrlTracker;

        /// <summary>
        /// Selection flags: Init sets them from the flow state, and NextCommand reads them.
        /// </summary>
        bool _statusUpdateItemIsSelected;
        bool _allocationItemIsSelected;
		ILoadingViewViewModel _loadingVm;

        public UploadContextSelectionViewModel(ISessionManager session,
                                               IUploadModel uploadModel,
                                               ILoginNavigationService navigationService,
                                               IUploadFlowStateManager uploadFlowStateManager,
                                               IDialogManager dialogManager,
                                               UploadContextSelectionPageTracker tracker,
                                               OpenUrlTracker openUrlTracker) : base(session, navigationService, uploadFlowStateManager)
        {
            _dialogManager = dialogManager;
            _tracker = tracker;
            _uploadModel = uploadModel;
            _openUrlTracker = openUrlTracker;
        }

        public override void OnChildAppearing()
        {
            SendEvent();
        }
        
        protected void SendEvent()
        {
            _tracker.PageLaunched(this);
        }

		public void Init()
		{
            // Any missing link in the chain yields an empty code, which leaves both items
            // unselected. For example, code "7" selects only the allocation item, and "1" selects
            // only the status-update item.
            var code = UploadFlowStateManager?.Context?.ConversionData?.ContextData?.Context?.Value?.Code ?? string.Empty;
			StatusUpdateItemIsSelected = code == "1";
			AllocationItemIsSelected = code == "7";
			// The 500 argument and the LOADING start state go to the loading view, whose load
			// action below completes immediately.
			LoadingContext = new LoadingViewViewModel(Session, NavigationService, LoadDataAction, 500, LoadingState.LOADING);
		}

		/// <summary>
		/// Returns an already completed task that reports LOADED, and nothing is fetched here.
		/// </summary>
		public Func<Task<LoadingViewNextState>> LoadDataAction => () => Task.FromResult(new LoadingViewNextState(LoadingState.LOADED));

		public ExclusiveCommand NextCommand =>
			_nextCommand ?? (_nextCommand = new ExclusiveCommand(async () =>
			{
				UploadContextData contextData = null;
				// The status-update item wins if both flags are set. If neither is set,
				// contextData stays null and the popup below asks for a choice.
				if (StatusUpdateItemIsSelected)
                {
				    // The expiry date comes from the current user's status info, and falls back to
				    // the current time when any part of that chain is null.
				    contextData = new UploadStatusUpdateAndChangeContextData(Session?.CurrentUser?.StatusInfo?.ExpiryDate ?? DateTime.Now);
					// The context value is the list entry with code "1", or null if the list has
					// none.
					contextData.Context.Value = StatusUpdateAndModificationContext;
                }
				else if (AllocationItemIsSelected)
                {
					contextData = new UploadAllocationRequestContextData();
					contextData.Context.Value = AllocationRequestContext;
                }

				if (contextData == null)
				{
					_dialogManager.ShowMessage(AppResources.UploadContextSelectionChooseContextPopupMessage,
											   AppResources.UploadContextSelectionChooseContextPopupTitle);
				}
				else
				{
					// A fresh conversion data object replaces whatever the flow held, so data from
					// an earlier pass is dropped. Tracking and navigation happen only on this
					// branch.
					UploadFlowStateManager.Context.ConversionData = new UploadConversionData()
					{
						ContextData = contextData
					};
                    _tracker.NextButtonClicked(this);
                    await UploadFlowStateManager.GoToNext();
				}
			}));
        
        public string GoToWebsiteForOtherContext => AppResources.UploadContextSelectionFooterLabel;

        public ExclusiveCommand CancelCommand =>
            _cancelCommand ?? (_cancelCommand = new ExclusiveCommand(async () =>
            {
                _tracker.CancelButtonClicked(this);
                // Ends the whole upload flow rather than stepping back to the previous state.
                await UploadFlowStateManager.End();
            }));

        public ExclusiveCommand GoToWebsiteCommand => 
            _goToWebsiteCommand ?? (_goToWebsiteCommand = new ExclusiveCommand(() =>
			{
                // Both the page tracker and the URL tracker record the tap before the page opens.
                _tracker.WebSiteButtonClciked(this);
                _openUrlTracker.UrlOpened("Contexte PE Web");
			    CrossDeviceService.WebView.OpenUrlInApp("https://candidate.example/espacepersonnel/", null);
            }));

        public bool StatusUpdateItemIsSelected
        {
            get => _statusUpdateItemIsSelected;
            set
            {
                // There is no equality check here, so every assignment raises PropertyChanged,
                // even when the value is unchanged.
                _statusUpdateItemIsSelected = value;
                RaisePropertyChanged(() => StatusUpdateItemIsSelected);
            }
        }

        public bool AllocationItemIsSelected
        {
            get => _allocationItemIsSelected;
            set
            {
                _allocationItemIsSelected = value;
                RaisePropertyChanged(() => AllocationItemIsSelected);
            }
        }

        public override async Task GoBack()
		{
            _tracker.GoBackClicked(this);
            await UploadFlowStateManager.GoToPrevious();
		}

        public override string Title => AppResources.UploadContextSelectionTitle;

        public IList<UploadContextDescriptionDto> ContextList => _uploadModel.ContextList;

        /// <summary>
        /// Returns the first entry whose Code is "1", or null when the list is null or has no such
        /// entry.
        /// </summary>
        UploadContextDescriptionDto StatusUpdateAndModificationContext => ContextList?.FirstOrDefault(x => x.Code.Equals("1"));

        UploadContextDescriptionDto AllocationRequestContext => ContextList?.FirstOrDefault(x => x.Code.Equals("7"));

        public string StatusUpdateAndModificationItemText
        {
            get
            {
                if (StatusUpdateAndModificationContext == null)
                    return "";
                else
                    return StatusUpdateAndModificationContext.Label;
            }
        }

		public string AllocationRequestItemText
		{
			get
			{
				if (AllocationRequestContext == null)
					return "";
				else
					return AllocationRequestContext.Label;
			}
		}

		public ILoadingViewViewModel LoadingContext
		{
			get => _loadingVm;
			set
			{
				if (_loadingVm != value)
				{
					_loadingVm = value;
					RaisePropertyChanged(() => LoadingContext);
				}
			}
		}
    }
}
