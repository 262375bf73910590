/*
 * Lifecycle state that the base class selects whenever the current page belongs to the status
 * update feature, whether or not the session is valid. It inherits all event wiring and state
 * selection. It only stores the rating service and the update strategy that OnEnter passes to the
 * model updater.
 */
using prinevio.Sources.Services.Pages.Enum;
using SeldeTo.Core.Services;
using SeldeTo.Core.Services.FeaturesPages;
using SeldeTo.Core.Session;
using SeldeTo.Core.Services.LifeCycle.StateManager;
using SeldeTo.Core.Services.Navigation;
using prinevio.Sources.Model.User;
using prinevio.Sources.Services.Manager.Updater;
using prinevio.Sources.Services.Manager.Updater.Strategy;
using prinevio.Sources.Services.Rating;
using prinevio.Sources.Services.LocalNotifications;


namespace prinevio.Sources.Services.Manager.ApplicationLifeCycle.States
{
    public class StatusUpdateApplicationLifeCycleState : ApplicationLifeCycleStateBase
    {
        public StatusUpdateApplicationLifeCycleState(
            IApplicationLifeCycleStateManager applicationLifeCycleStateManager,
            IFeaturesPagesService<Feature> featuresPageService,
            IPeLoginNavigationService<IPeUser> navigationService, 
            ISessionManager<IPeUser> sessionManager, 
            IUpdateStrategyFactory updateStrategyFactory,
			IRatingConfigurationService ratingConfigurationService,
            IModelUpdater modelUpdater,
            INewStatusUpdateCalendarLocalNotification newStatusUpdateCalendarLocalNotification) : 
        base(
                applicationLifeCycleStateManager,
                featuresPageService,
                navigationService,
                sessionManager,
                modelUpdater,
                newStatusUpdateCalendarLocalNotification)
        {
			// When this is null, the base class skips the store URL refresh.
			RatingConfigurationService = ratingConfigurationService;
			// Shares the StrategyWithoutUserSession preset with the default not connected state,
			// so this strategy is used on these pages even while a session is valid.
			UpdateStrategy = updateStrategyFactory.StrategyWithoutUserSession();
        }
    }
}
