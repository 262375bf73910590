/*
 * Runs the app start sequence and then builds the root navigation history. The start manager runs
 * first, then the launch action, and finally its page stack becomes the navigation history on the
 * main thread. Start and restart keep their running tasks so concurrent calls share them, and a
 * restart before any start falls back to Start with the new launch action.
 */
using System.Threading.Tasks;
using SeldeTo.Core.Managers.ApplicationStart.LaunchActions;
using NormeZo.CrossDevice;
using NormeZo.Forms.Extras.Navigations.FluentNavigation;
using NormeZo.UIComponents.Views.DynamicViews;

namespace SeldeTo.Core.Managers.ApplicationStart {
		public class RootNavigationManager : IRootNavigationManager {
				private readonly IFluentNavigationService _navigationService;
				private readonly IDynamicViewAnimatorManager _dynamicViewAnimatorManager;
				private readonly IDefaultLaunchActionFactory _defaultLaunchActionFactory;
				private readonly IApplicationStartManager _applicationStartManager;
				private ILaunchAction _launchAction;
				private Task _startTask;
				private Task _restartTask;

				public RootNavigationManager(IFluentNavigationService navigationService,
						IDynamicViewAnimatorManager dynamicViewAnimatorManager,
						IDefaultLaunchActionFactory defaultLaunchActionFactory,
						IApplicationStartManager applicationStartManager) {
						_navigationService = navigationService;
						_dynamicViewAnimatorManager = dynamicViewAnimatorManager;
						_defaultLaunchActionFactory = defaultLaunchActionFactory;
						_applicationStartManager = applicationStartManager;

						_launchAction = defaultLaunchActionFactory.CreateDefaultLaunchAction();
				}

				public Task Start() {
						// A completed start also returns its task, so each instance runs the start
						// sequence at most once.
						if (IsStarted || IsStarting) {
								return _startTask;
						}

						_startTask = InternalStart();
						return _startTask;
				}

				public Task Restart(ILaunchAction launchAction = null) {
						if (IsRestarting) {
								return _restartTask;
						}

						_restartTask = InternalRestart(launchAction);
						return _restartTask;
				}

				public async Task WaitIfStartingOrRestarting() {
						if (IsStarting) {
								await _startTask;
						}

						if (IsRestarting) {
								await _restartTask;
						}
				}

				public bool IsStarted => _startTask != null && _startTask.IsCompleted;

				public bool IsStartingOrRestarting => IsStarting || IsRestarting;

				private bool IsStarting => _startTask != null && !_startTask.IsCompleted;

				private bool IsRestarting => _restartTask != null && !_restartTask.IsCompleted;

				private async Task InternalStart() {

						var status = await _applicationStartManager.Start();

						// A blocked start ends here without running the launch action or
						// navigating, yet its task completes, so IsStarted becomes true.
						if (status == ApplicationStartStatus.Blocked) {
								return;
						}

						await _launchAction.Execute();

						await MainThread.InvokeAsync(
							async () => {
									var rootPageType = _launchAction.PageStack.Root;
									var nextPageType = _launchAction.PageStack.Target;
									var innerStack = _launchAction.PageStack.InnerStack;

									// The target is shown first, and then each insert lands just
									// before it; e.g. with stack A, B, C, D the history goes D,
									// then A D, A B D, and finally A B C D.
									await _navigationService.Navigate(false, true)
										.To(nextPageType);

									// When root and target are the same type, the root is not
									// inserted a second time.
									if (rootPageType != nextPageType) {
											_navigationService.Insert(rootPageType)
												.BeforeCurrent();
									}

									foreach (var type in innerStack) {
											_navigationService.Insert(type)
												.BeforeCurrent();
									}
							});
				}

				private async Task InternalRestart(ILaunchAction launchAction = null) {

						_launchAction = launchAction ?? _defaultLaunchActionFactory.CreateDefaultLaunchAction();

						if (!IsStarted) {
								await Start();
								return;
						}

						// This task is not awaited, so the navigation below runs while the launch
						// action may still be executing.
						var loadReferentials = _launchAction.Execute();

						await MainThread.InvokeAsync(
							async () => {
									await _dynamicViewAnimatorManager.ViewManager.DismissAll();

									// A modal current page is left first, so the page type read
									// next is the one beneath it.
									if (_navigationService.Current.IsModal) {
											await _navigationService.GoBack(false)
												.ToPreviousPage();
									}

									var rootPageType = _launchAction.PageStack.Root;
									var nextPageType = _launchAction.PageStack.Target;
									var currentPageType = _navigationService.Current.Page.GetType();

									if (_navigationService.CanGoBack()) {
											_navigationService.Remove()
												.FromPrevious()
												.To(rootPageType, false);
									}

									// If the current page is already the root, the target goes on
									// top of it; otherwise the target is shown, history is
									// cleared, and the root is inserted before it.
									if (currentPageType == rootPageType) {
											await _navigationService.Navigate(false, false)
												.To(nextPageType);
									}
									else {
											await _navigationService.Navigate(false, true)
												.To(nextPageType);

											_navigationService.ClearHistory();

											_navigationService.Insert(rootPageType)
												.BeforeCurrent();
									}

									foreach (var type in _launchAction.PageStack.InnerStack) {
											_navigationService.Insert(type)
												.BeforeCurrent();
									}
							});
				}
		}
}
