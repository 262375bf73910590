/*
 * View model for a loading screen that runs a supplied async load and exposes its outcome as
 * bindable properties. The constructor starts the load in the background only when the initial
 * state is LOADING. UpdateData, which RetryCommand uses, sets LOADING and runs the load again.
 * Each run goes through the time-constrained executor, and any exception becomes an ERROR result.
 * ApplyNextState then copies the result's texts, flags and state onto the properties, raising
 * change notifications. Optional hooks run before a retry and before the report page opens.
 */
using System;
using System.Threading.Tasks;
using prinevio.Sources.Model.Session;
using prinevio.Sources.Res;
using prinevio.Sources.Services.Authenticated;
using NormeZo.LoggerFacade;
using NormeZo.Tasks.Executors;
using NormeZo.Utils;
using NormeZo.Utils.Commands;
using Xamarin.Forms;

namespace prinevio.Sources.Pages.Component.Loading
{
	public class LoadingViewViewModel : PeViewModelBase, ILoadingViewViewModel
	{
		private readonly ILogger Logger = Log.ForContext<LoadingViewViewModel>();

		/// <summary>
		/// Default for loadingTaskMinDuration when the caller gives none.
		/// </summary>
		private const int TASK_MIN_DURATION = 1000;

		private int LoadingTaskMinDuration { get; }

		private Func<Task<LoadingViewNextState>> LoadDataAction { get; }
		
		private ExclusiveCommand _retryCommand;
		private ExclusiveCommand _continueCommand;

		private ExclusiveCommand _goToReportAnIssueCommand;

		private string _errorMessageTitle;

		private string _errorMessageDetail;

		private bool _canRetryOnError;

		private bool _canSendReportError;

		private bool _canContinueWhenError;
		
		private bool _isLayoutFullScreen = true;

		private LoadingState _currentLoadingState;

		public LoadingViewViewModel(ISessionManager session,
		                            ILoginNavigationService navigationService,
		                            Func<Task<LoadingViewNextState>> loadDataAction,
		                            int loadingTaskMinDuration = TASK_MIN_DURATION,
		                            LoadingState currentLoadingState = LoadingState.LOADING) : base(session, navigationService)
		{
			// The field is written directly, so no change notification is raised during
			// construction.
			_currentLoadingState = currentLoadingState;
			LoadDataAction = loadDataAction;
			LoadingTaskMinDuration = loadingTaskMinDuration;

			if (this._currentLoadingState == LoadingState.LOADING)
			{
				// Fire-and-forget: the constructor returns at once, and the result arrives later
				// through ApplyNextState. Any other starting state loads nothing until UpdateData
				// is called.
				TaskExecutors.Current.Default.Execute(async () => { await LoadDataWithTimeConstraint(); }).DoNotAwait();
			}
		}

		public async Task UpdateData()
		{
			// Set through the property so the view switches to loading before the load begins.
			CurrentLoadingState = LoadingState.LOADING;

			await LoadDataWithTimeConstraint();
		}

		private async Task LoadDataWithTimeConstraint()
		{
			// LoadingTaskMinDuration is handed to the executor as its constraint for this run.
			LoadingViewNextState nextState = await TaskExecutors.Current.TimeConstrained.Execute(async () =>
			{
				try
				{
					if (LoadDataAction != null)
					{
						return await LoadDataAction();
					}

					// Without a load action the state stays as it is, which is LOADING on both
					// calling paths, and the texts and flags fall back to the defaults.
					return new LoadingViewNextState(CurrentLoadingState);
				}
				catch (Exception e)
				{
					Logger.Error("An error occured when try Loading Data in {0} with exception {1} {2}", this.GetType(),
					             e.Message, e.StackTrace);
					// Any failure becomes ERROR with the default texts: retry and report are
					// allowed, continue is not.
					return new LoadingViewNextState(LoadingState.ERROR);
				}
			}, LoadingTaskMinDuration);

			// Set nextState
			this.ApplyNextState(nextState);
		}

		/// <summary>
		/// The state is assigned last, so the texts and flags are already in place when the view
		/// reacts to the state change.
		/// </summary>
		private void ApplyNextState(LoadingViewNextState state)
		{
			ErrorMessageTitle = state.ErrorMessageTitle;
			ErrorMessageDetail = state.ErrorMessageDetail;
			CanRetryOnError = state.CanRetryOnError;
			CanSendReportError = state.CanSendReportError;
			CanContinueWhenError = state.CanContinueWhenError;
			CurrentLoadingState = state.State;
		}

		public Action RetryHook { get; set; }

		/// <summary>
		/// Created once on first access. The hook runs first, then the full reload through
		/// UpdateData.
		/// </summary>
		public ExclusiveCommand RetryCommand => _retryCommand ?? (_retryCommand = new ExclusiveCommand(async () =>
		                                                                    {
			                                                                    RetryHook?.Invoke();
			                                                                    await UpdateData();
		                                                                    },
			                                                                    "Loading_Retry"));

		/// <summary>
		/// Unlike the other commands, this one is supplied from outside and stays null until it is
		/// set.
		/// </summary>
		public ExclusiveCommand ContinueCommand
		{
			get => _continueCommand;
			set
			{
				if (_continueCommand != value)
				{
					_continueCommand = value;
					RaisePropertyChanged(() => ContinueCommand);
				}
			}
		}

		public Action ReportAnIssueHook { get; set; }

		/// <summary>
		/// Created once on first access. It runs the hook and then opens the report page modally.
		/// </summary>
		public ExclusiveCommand GoToReportAnIssueCommand => _goToReportAnIssueCommand ?? (
			                                                    _goToReportAnIssueCommand = new ExclusiveCommand(async () =>
			                                                    {
				                                                    ReportAnIssueHook?.Invoke();
				                                                    await NavigationService.NavigateToModal(
					                                                    "ReportAnIssuePage");
			                                                    }));

		public string ErrorMessageTitle
		{
			get => _errorMessageTitle;
			set
			{
				if (_errorMessageTitle != value)
				{
					_errorMessageTitle = value;
					RaisePropertyChanged(() => ErrorMessageTitle);
				}
			}
		}

		public string ErrorMessageDetail
		{
			get => _errorMessageDetail;
			set
			{
				if (_errorMessageDetail != value)
				{
					_errorMessageDetail = value;
					RaisePropertyChanged(() => ErrorMessageDetail);
				}
			}
		}

		public bool CanRetryOnError
		{
			get => _canRetryOnError;
			set
			{
				if (_canRetryOnError != value)
				{
					_canRetryOnError = value;
					RaisePropertyChanged(() => CanRetryOnError);
				}
			}
		}
		
		public bool CanContinueWhenError
		{
			get => _canContinueWhenError;
			set
			{
				if (_canContinueWhenError != value)
				{
					_canContinueWhenError = value;
					RaisePropertyChanged(() => CanContinueWhenError);
				}
			}
		}

		public bool CanSendReportError
		{
			get => _canSendReportError;
			set
			{
				if (_canSendReportError != value)
				{
					_canSendReportError = value;
					RaisePropertyChanged(() => CanSendReportError);
				}
			}
		}
		
		public bool IsLayoutFullscreen
		{
			get => _isLayoutFullScreen;
			set
			{
				if (_isLayoutFullScreen != value)
				{
					_isLayoutFullScreen = value;
					RaisePropertyChanged(() => IsLayoutFullscreen);
				}
			}
		}

		/// <summary>
		/// The equality check means that reapplying the same state raises no notification.
		/// </summary>
		public LoadingState CurrentLoadingState
		{
			get => _currentLoadingState;
			set
			{
				if (_currentLoadingState != value)
				{
					_currentLoadingState = value;
					RaisePropertyChanged(() => CurrentLoadingState);
				}
			}
		}
	}
}
