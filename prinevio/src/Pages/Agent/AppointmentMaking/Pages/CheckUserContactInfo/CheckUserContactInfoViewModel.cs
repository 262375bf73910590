/*
 * Drives the page where the user confirms their contact details. Init sets up a loading context
 * and shows the manager's current contact info. While the page is visible, an app resume asks the
 * manager to refresh. The refresh-start event creates a completion source and triggers a reload.
 * The changed event then either completes that source with the new info or, when the manager
 * judges the info invalid, sends the user back. Continue saves the shown info and navigates
 * onward, and the update command logs analytics and opens an external page on the device.
 */
using GalaSoft.MvvmLight;
using System.Threading.Tasks;
using System.Windows.Input;
using prinevio.Sources.Analytics.OpenUrlInApp;
using prinevio.Sources.Model.AppointmentMaking;
using prinevio.Sources.Model.AppointmentMaking.Data;
using prinevio.Sources.Model.Session;
using prinevio.Sources.Pages.Component.Loading;
using prinevio.Sources.Services.Authenticated;
using NormeZo.Application.LifeCycle;
using NormeZo.CrossDevice;
using NormeZo.Utils.Commands;

namespace prinevio.Sources.Pages.Agent.AppointmentMaking.Pages.CheckUserContactInfo
{
	public class CheckUserContactInfoViewModel : PeViewModelBase, ICheckUserContactInfoViewModel
	{
		private readonly IBareApplicationLifeCycle _applicationLifeCycle;
		private readonly ICheckUserContactInfoPageTracker _tracker;
		private readonly OpenUrlTracker _urlTracker;
		private readonly IAppointmentMakingManager _appointmentMakingManager;

		/// <summary>
		/// Null until the first refresh starts; it is replaced on each refresh so a load always
		/// waits for that refresh's result.
		/// </summary>
		private TaskCompletionSource<UserContactInfo> _userRefreshTCS;
		
		private ICommand _updateUserContactInfoCommand;
		private ICommand _continueCommand;

		private UserContactInfo _userContactInfo;
		public UserContactInfo UserContactInfo {
			get => _userContactInfo;
			private set
			{
				// Assigning a value equal by == to the current one raises no change notification.
				if (_userContactInfo == value) return;
				_userContactInfo = value;
				RaisePropertyChanged(nameof(UserContactInfo));
			}
		}

		private ILoadingViewViewModel _loadingContext;
		public ILoadingViewViewModel LoadingContext {
			get => _loadingContext;
			private set => Set(() => LoadingContext, ref _loadingContext, value);
		}

		public CheckUserContactInfoViewModel(ISessionManager session, ILoginNavigationService navigationService,
			IBareApplicationLifeCycle applicationLifeCycle, ICheckUserContactInfoPageTracker tracker,
			OpenUrlTracker urlTracker, IAppointmentMakingManager appointmentMakingManager) : base(session,
			navigationService)
		{
			_applicationLifeCycle = applicationLifeCycle;
			_tracker = tracker;
			_urlTracker = urlTracker;
			_appointmentMakingManager = appointmentMakingManager;
		}

		public void Init()
		{
			// Init must run before any refresh starts, because the refresh-start handler
			// dereferences _loadingContext.
			LoadingContext = new LoadingViewViewModel(Session, NavigationService, LoadUsercontactInfo);
			UserContactInfo = _appointmentMakingManager.UserContactInfo;
		}

		private void ApplicationLifeCycleOnAppResume(long _, System.EventArgs __)
		{
			_appointmentMakingManager.StartRefreshUserContactInfo();
		}

		private async void AppointmentMakingManagerOnRefreshUserContactInfoStarted(object sender, System.EventArgs e)
		{
			// A new source is created before reloading, so LoadUsercontactInfo blocks until the
			// next valid UserContactInfoChanged rather than reusing an earlier result.
			_userRefreshTCS = new TaskCompletionSource<UserContactInfo>();
			await _loadingContext.UpdateData();
		}
		
		private void AppointmentMakingManagerOnUserContactInfoChanged(object sender, UserContactInfo userContactInfo)
		{
			// When the info is valid, TrySetResult completes the pending load. A second change in
			// the same refresh is ignored instead of throwing. When the info is invalid, the
			// source is left uncompleted and the page is closed.
			if (_appointmentMakingManager.IsUserContactInfoValid())
			{
				_userRefreshTCS?.TrySetResult(userContactInfo);
			}
			else
			{
                // The back navigation is marshalled to the main thread because the change event
                // may arrive from another thread.
                MainThread.Invoke(async () => await NavigationService.GoBack(true));
			}
		}

		/// <summary>
		/// Always reports LOADED. The wait on the completion source is the only point where a
		/// refresh can hold the loading state.
		/// </summary>
		private async Task<LoadingViewNextState> LoadUsercontactInfo()
		{
			// This awaits the completion source set up when the refresh started; before any refresh
			// has started, the contact info the manager already holds is shown.
			UserContactInfo = _userRefreshTCS == null ? _appointmentMakingManager.UserContactInfo : await _userRefreshTCS.Task;
			return new LoadingViewNextState(LoadingState.LOADED);
		}
		
		public override Task GoBack()
		{
			_tracker.GoBackClicked();
			return base.GoBack();
		}

		public ICommand UpdateUserContactInfoCommand =>
			_updateUserContactInfoCommand ?? (_updateUserContactInfoCommand = new ExclusiveCommand(() =>
			{
				_tracker.UpdateUserContactInfoClicked();
			
				const string title = "Mettre à jour coordonnées";
				_urlTracker.UrlOpened(title);
				CrossDeviceService.Device.OpenUrl("https://candidat.example/espacepersonnel/moncompte");
			}));

		public ICommand ContinueCommand => _continueCommand ?? (_continueCommand = new ExclusiveCommand(async () =>
		{
			_tracker.ContinueClicked();
			// The contact info shown on screen is saved before navigation, so the next page sees
			// what the user confirmed.
			_appointmentMakingManager.SaveUserContactInfo(UserContactInfo);
			await NavigationService.NavigateTo("DeafHelperPage");
		}));

		public override void OnAppearing()
		{
			// Handlers are attached only while the page is visible. Each subscription here must be
			// matched in OnDisappearing, or a handler would fire twice after the page reappears.
			_applicationLifeCycle.OnAppResume += ApplicationLifeCycleOnAppResume;
			_appointmentMakingManager.RefreshAppointmentMakingBackdropStarted += AppointmentMakingManagerOnRefreshUserContactInfoStarted;
			_appointmentMakingManager.UserContactInfoChanged += AppointmentMakingManagerOnUserContactInfoChanged;
			
			_tracker.PageLaunched();
			
			base.OnAppearing();
		}

		public override void OnDisappearing()
		{
			// Detaches the same three handlers, so resumes and refreshes no longer affect a hidden
			// page.
			_applicationLifeCycle.OnAppResume -= ApplicationLifeCycleOnAppResume;
			_appointmentMakingManager.RefreshAppointmentMakingBackdropStarted -= AppointmentMakingManagerOnRefreshUserContactInfoStarted;
			_appointmentMakingManager.UserContactInfoChanged -= AppointmentMakingManagerOnUserContactInfoChanged;
			
			base.OnDisappearing();
		}
	}
}
