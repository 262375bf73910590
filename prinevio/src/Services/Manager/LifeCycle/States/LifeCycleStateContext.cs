/*
 * Bundle of services handed to every lifecycle state so that they share one set of collaborators.
 * The constructor stores each argument in a public readonly field without checks, so a null
 * argument stays null until a state uses it.
 */
using SeldeTo.Core.Services.FeaturesPages;
using prinevio.Sources.Services.Authenticated;
using prinevio.Sources.Services.Manager.LifeCycleState.TransitionStrategies;
using prinevio.Sources.Model.Configuration;
using prinevio.Sources.Model.Session;
using prinevio.Sources.Services.Auth;
using prinevio.Sources.Services.Auth.Filters;
using prinevio.Sources.Services.LocalNotifications;
using prinevio.Sources.Services.Manager.Updater;
using prinevio.Sources.Services.Pages.Features;
using prinevio.Sources.Services.Session;
using GalaSoft.MvvmLight.Messaging;

namespace prinevio.Sources.Services.Manager.LifeCycle.States
{
    using Manager.Updater.Strategy;

    public class LifeCycleStateContext 
    {
        public readonly IFeaturesPagesService<IFeature> FeaturesPageService;
        /// <summary>
        /// Gives the start state the current page key and holds the session-expired delegate that
        /// the onboarding state swaps.
        /// </summary>
        public readonly ILoginNavigationService NavigationService;
        public readonly ISessionManager SessionManager;
        /// <summary>
        /// Used in state constructors to build the UpdateStrategy each state installs on entry.
        /// </summary>
        public readonly IUpdateStrategyFactory UpdateStrategyFactory;
        /// <summary>
        /// Receives the active state's strategy in OnEnter and runs the updates on enter and
        /// resume.
        /// </summary>
        public readonly IModelUpdater ModelUpdater;
        public readonly INewStatusUpdateCalendarLocalNotification NewStatusUpdateCalendarLocalNotification;
        /// <summary>
        /// Its RedirectsToRoot flag is set to true on every resume by LifeCycleStateBase.
        /// </summary>
        public readonly ISessionExpiredHandler SessionExpiredHandler;
        /// <summary>
        /// Turned off by the start and onboarding states and turned on by the session restore
        /// state.
        /// </summary>
        public readonly ILifecycleAuthFilterService AuthFilterService;
        /// <summary>
        /// Picks the next state type for states that keep the base Next.
        /// </summary>
        public readonly ITransitionStrategy TransitionStrategy;
        /// <summary>
        /// The onboarding state registers on it for OnboardingDoneMessage and unregisters on exit.
        /// </summary>
        public readonly IMessenger Messenger;
        public readonly ILocalAuthEligibilityService LocalAuthEligibility;
        /// <summary>
        /// The check-config state awaits its readiness and queries whether configuration is
        /// available.
        /// </summary>
        public readonly IAppConfigurationManager ConfigurationManager;
        
        /// <summary>
        /// The parameter order differs from the field order: transitionStrategy comes before
        /// authFilterService.
        /// </summary>
        public LifeCycleStateContext(IFeaturesPagesService<IFeature> featuresPageService,
            ILoginNavigationService navigationService,
            ISessionManager sessionManager,
            IUpdateStrategyFactory updateStrategyFactory,
            IModelUpdater modelUpdater,
            INewStatusUpdateCalendarLocalNotification newStatusUpdateCalendarLocalNotification,
            ISessionExpiredHandler sessionExpiredHandler,
            ITransitionStrategy transitionStrategy,
            ILifecycleAuthFilterService authFilterService,
            IMessenger messenger, 
            ILocalAuthEligibilityService localAuthEligibility,
            IAppConfigurationManager configurationManager)
        {
            this.FeaturesPageService = featuresPageService;
            this.NavigationService = navigationService;
            this.SessionManager = sessionManager;
            this.UpdateStrategyFactory = updateStrategyFactory;
            this.ModelUpdater = modelUpdater;
            this.NewStatusUpdateCalendarLocalNotification = newStatusUpdateCalendarLocalNotification;
            this.SessionExpiredHandler = sessionExpiredHandler;
            this.TransitionStrategy = transitionStrategy;
            this.AuthFilterService = authFilterService;
            this.Messenger = messenger;
            this.LocalAuthEligibility = localAuthEligibility;
            this.ConfigurationManager = configurationManager;
        }
    }
}
