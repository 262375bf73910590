/*
 * Lifecycle state that the base class selects when the session is not valid for pages outside the
 * agencies, status update, mail and compensation features. It is also the type the base class's
 * selection starts from before a feature is matched. It adds nothing to base behaviour beyond
 * storing the rating service and choosing its update strategy.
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
    public class DefaultNotConnectedApplicationLifeCycleState : ApplicationLifeCycleStateBase
    {
        public DefaultNotConnectedApplicationLifeCycleState(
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
			// When this is null, the base class's null-conditional calls skip the store URL
			// refresh.
			RatingConfigurationService = ratingConfigurationService;
			// Uses the factory's StrategyWithoutUserSession preset, which the status update state
			// also uses.
			UpdateStrategy = updateStrategyFactory.StrategyWithoutUserSession();
        }
    }
}
