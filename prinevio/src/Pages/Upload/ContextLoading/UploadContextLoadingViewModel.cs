/*
 * Drives the context-loading page of the upload flow. Init must run first: it creates the
 * loading-view model that runs LoadDataAction. That action refreshes the upload contexts and then
 * moves the flow to its next step on the main thread. Going back steps the flow backwards, and the
 * page tracker records launch, back and report-an-issue taps.
 */
using prinevio.Sources.Model.Session;
using prinevio.Sources.Services.Authenticated;
using System;
using System.Threading.Tasks;
using NormeZo.CrossDevice;
using prinevio.Sources.Pages.Component.Loading;
using SeldeTo.Core.Component.Navigation.Page;
using prinevio.Sources.Model.Upload;
using prinevio.Sources.Services.Upload;

namespace prinevio.Sources.Pages.Upload.ContextLoading
{
    public class UploadContextLoadingViewModel : PeViewModelBase
	{
		readonly IUploadModel _uploadModel;
		readonly IUploadFlowStateManager _uploadFlowStateManager;
        readonly UploadContextLoadingPageTracker _tracker;

		ILoadingViewViewModel _loadingVm;

		public UploadContextLoadingViewModel(ISessionManager session,
		                                     IUploadModel uploadModel,
		                                     ILoginNavigationService navigationService,
		                                     IUploadFlowStateManager uploadFlowStateManager,
                                             UploadContextLoadingPageTracker tracker) : base(session, navigationService)
		{
			_uploadModel = uploadModel;
			_uploadFlowStateManager = uploadFlowStateManager;
            _tracker = tracker;
		}

        public override void OnAppearing()
        {
            base.OnAppearing();
            _tracker.PageLaunched(this);
        }

        public void Init()
		{
			// The load action and the 1000 argument are handed to the loading view, which starts
			// in LOADING, and its report-an-issue hook is wired to the tracker.
			LoadingContext = new LoadingViewViewModel(Session, 
													  NavigationService, 
			                                          LoadDataAction, 1000, 
			                                          LoadingState.LOADING)
			{
				ReportAnIssueHook = LoadingViewReportAnIssueHook
			};
		}

		/// <summary>
		/// Expression-bodied, so each read of this property builds a new delegate.
		/// </summary>
		public Func<Task<LoadingViewNextState>> LoadDataAction => async () =>
		{
			await _uploadModel.UpdateContexts();
			await MainThread.InvokeAsync(async () =>
			{
				await _uploadFlowStateManager.GoToNext();
			});
			// LOADING, not LOADED, is reported even after the flow has been advanced.
			return new LoadingViewNextState(LoadingState.LOADING);
		};

		public override Task GoBack()
		{
            _tracker.GoBackClicked(this);
            return _uploadFlowStateManager.GoToPrevious();
		}

		public ILoadingViewViewModel LoadingContext
		{
			get => _loadingVm;
			set
			{
				// Binders are notified only when a different instance is assigned.
				if (_loadingVm != value)
				{
					_loadingVm = value;
					RaisePropertyChanged(() => LoadingContext);
				}
			}
		}

        void LoadingViewReportAnIssueHook() => _tracker.ReportAnIssueClicked(this);
	}
}
