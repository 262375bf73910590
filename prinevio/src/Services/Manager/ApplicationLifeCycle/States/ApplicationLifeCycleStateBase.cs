/*
 * Base for the app's lifecycle states, each of which picks a model update strategy and otherwise
 * shares this logic. OnEnter subscribes to navigation and session events and installs the state's
 * strategy on the model updater. OnExit removes those subscriptions. Page switches, page
 * appearances, session expiry and login changes all lead to CheckNextStateByPageKey. That method
 * maps the page's feature, and for some pages the session validity, to a state type and asks the
 * state manager to move there. OnAppStart and OnAppResume refresh the model and the store URL on
 * the app's start and resume events.
 */
using System;
using System.Threading.Tasks;
using SeldeTo.Core.Services.LifeCycle;
using SeldeTo.Core.Services.LifeCycle.StateManager;
using prinevio.Sources.Services.Pages.Enum;
using SeldeTo.Core.Services;
using SeldeTo.Core.Services.FeaturesPages;
using SeldeTo.Core.Session;
using SeldeTo.Core.Services.Navigation;
using prinevio.Sources.Model.User;
using Xamarin.Forms;
using prinevio.Sources.Services.Manager.Updater;
using prinevio.Sources.Services.Manager.Updater.Strategy;
using prinevio.Sources.Services.Rating;
using prinevio.Sources.Services.LocalNotifications;

namespace prinevio.Sources.Services.Manager.ApplicationLifeCycle.States
{
    public class ApplicationLifeCycleStateBase : IApplicationLifeCycleState
    {
        /// <summary>
        /// Null until a subclass constructor sets it. OnEnter hands this value to
        /// ModelUpdater.SetUpdateStrategy, so each subclass assigns it in its constructor.
        /// </summary>
        public IModelUpdateStrategy UpdateStrategy { get; protected set; } = null;

        private readonly INewStatusUpdateCalendarLocalNotification _newStatusUpdateCalendarLocalNotification;

        public ApplicationLifeCycleStateBase(
            IApplicationLifeCycleStateManager applicationLifeCycleStateManager,
            IFeaturesPagesService<Feature> featuresPageService,
            IPeLoginNavigationService<IPeUser> navigationService,
            ISessionManager<IPeUser> sessionManager,
            IModelUpdater modelUpdater,
            INewStatusUpdateCalendarLocalNotification newStatusUpdateCalendarLocalNotification)
        {
            NavigationService = navigationService;
            SessionManager = sessionManager;
            ApplicationLifeCycleStateManager = applicationLifeCycleStateManager;
            FeaturesPageService = featuresPageService;
            ModelUpdater = modelUpdater;
            
            _newStatusUpdateCalendarLocalNotification = newStatusUpdateCalendarLocalNotification;
        }

    	public IPeLoginNavigationService<prinevio.Sources.Model.User.IPeUser> NavigationService { get; private set; }

        public ISessionManager<IPeUser> SessionManager { get; private set; }

        public IApplicationLifeCycleStateManager ApplicationLifeCycleStateManager { get; private set; }

        public IFeaturesPagesService<Feature> FeaturesPageService { get; private set; }

    	/// <summary>
    	/// The base constructor leaves this unset and subclasses assign it. When it is null,
    	/// OnAppStart and OnAppResume skip the store URL refresh through the null-conditional call.
    	/// </summary>
    	public IRatingConfigurationService RatingConfigurationService { get; protected set; }

        public IModelUpdater ModelUpdater { get; private set; }

		/// <summary>
		/// Runs three steps in sequence: the model update when needed, then the store URL refresh
		/// from configuration, then the calendar notification refresh. Each awaited step finishes
		/// before the next one starts.
		/// </summary>
		public virtual async Task OnAppStart()
		{
            await ModelUpdater.UpdateIfNeeded();
			RatingConfigurationService?.UpdateApplicationStoreUrlFromConfiguration();
			await _newStatusUpdateCalendarLocalNotification.UpdateNewStatusUpdateCalendarNotification();
		}

        /// <summary>
        /// On resume the elapsed sleep time goes to ModelUpdater.Update rather than UpdateIfNeeded,
        /// and the calendar notification is not refreshed.
        /// </summary>
        public virtual async Task OnAppResume(long sleepTime)
        {
            await ModelUpdater.Update(sleepTime);
            RatingConfigurationService?.UpdateApplicationStoreUrlFromConfiguration();
        }

        public virtual async Task OnAppSleep(long sleepTime)
        {

        }

        /// <summary>
        /// These subscriptions make any page switch, session expiry or login change re-evaluate
        /// which state should be active. OnExit must remove exactly these handlers, or a state that
        /// has been left keeps reacting alongside the new one.
        /// </summary>
        public virtual void OnEnter()
		{
			NavigationService.OnBeforePageSwitch += HandleOnBeforePageSwitch;
            NavigationService.OnNavigationLoaded += HandleOnNavigationLoaded;
            SessionManager.OnSessionExpired += HandleOnSessionExpired;
            SessionManager.OnUserLoginChanged += HandleOnUserLoginChanged;

            // The strategy is set before the update request, so that request runs under this
            // state's strategy.
            ModelUpdater.SetUpdateStrategy(UpdateStrategy);
            ModelUpdater.UpdateIfNeeded();
		}

		public virtual void OnExit()
		{
            NavigationService.OnBeforePageSwitch -= HandleOnBeforePageSwitch;
            NavigationService.OnNavigationLoaded -= HandleOnNavigationLoaded;
            SessionManager.OnSessionExpired -= HandleOnSessionExpired;
            SessionManager.OnUserLoginChanged -= HandleOnUserLoginChanged;

            // Appearing is attached only to the page that was current when navigation loaded, so
            // it is detached from the current page when there is one.
            if (NavigationService.CurrentPage != null)
            {
                NavigationService.CurrentPage.Appearing -= HandleOnPageAppearing;
            }
		}

		/// <summary>
		/// Detaches Appearing from the outgoing page, then chooses the state from newPage's key
		/// rather than from CurrentPage.
		/// </summary>
		public virtual void HandleOnBeforePageSwitch(Page oldPage, Page newPage, bool arg3)
		{
			if (oldPage != null)
			{
                oldPage.Appearing -= HandleOnPageAppearing;
			}
			
			CheckNextState(newPage);
		}

        /// <summary>
        /// Each later appearance of this page then re-checks which state should be active.
        /// </summary>
        public virtual void HandleOnNavigationLoaded()
		{
			if (NavigationService.CurrentPage != null)
			{
                NavigationService.CurrentPage.Appearing += HandleOnPageAppearing;
			}
		}

		public virtual void HandleOnPageAppearing(object sender, EventArgs e)
		{
			CheckNextState();
		}

		public virtual void HandleOnSessionExpired()
		{
			CheckNextState();
		}

		public virtual void HandleOnUserLoginChanged(IPeUser user)
		{
			CheckNextState();
		}

		/// <summary>
		/// With no page given it uses NavigationService.CurrentPageKey. In both cases the key goes
		/// to CheckNextStateByPageKey.
		/// </summary>
		public virtual void CheckNextState(Page nextPage = null)
        {

			var currentPageKey = nextPage != null ? NavigationService.GetPageKey(nextPage) : NavigationService.CurrentPageKey;

			CheckNextStateByPageKey(currentPageKey);
		}

        public virtual void CheckNextStateByPageKey(string pageKey = null)
        {
            // A null, empty or whitespace key requests no transition at all.
            if (!string.IsNullOrWhiteSpace(pageKey))
            {
				var feature = this.FeaturesPageService.GetFeatureForPage(pageKey);

                // This is only a starting value, because every branch below assigns a type.
                var type = typeof(DefaultNotConnectedApplicationLifeCycleState);

				// Only the agencies feature splits on session validity into two states. Status
				// update, mail and compensation each map to one state regardless of the session,
				// and any other feature falls back to default connected or not connected by
				// session. For example, an AGENCIES page with an invalid session selects
				// AgenciesNotConnectedApplicationLifeCycleState.
				if (feature == Feature.AGENCIES)
				{
                    if (SessionManager.IsSessionValid())
                    {
                        type = typeof(AgenciesConnectedApplicationLifeCycleState);
                    }
                    else
                    {
                        type = typeof(AgenciesNotConnectedApplicationLifeCycleState);
                    }
				}
                else if (feature == Feature.STATUS_UPDATE)
                {
                    type = typeof(StatusUpdateApplicationLifeCycleState);
                }
                else if (feature == Feature.MAIL)
                {
                    type = typeof(MailsApplicationLifeCycleState);
                }
                else if (feature == Feature.COMPENSATION)
                {
                    type = typeof(UserDetailApplicationLifeCycleState);
                }
                else if (SessionManager.IsSessionValid())
				{
                    type = typeof(DefaultConnectedApplicationLifeCycleState);
				}
				else
				{
                    type = typeof(DefaultNotConnectedApplicationLifeCycleState);
				}

                // Passes this instance's runtime type as the source and the chosen type as the
                // target. The request is made even when both are the same type.
                ApplicationLifeCycleStateManager.GoToState(GetType(), type);
            }
        }
    }
}
