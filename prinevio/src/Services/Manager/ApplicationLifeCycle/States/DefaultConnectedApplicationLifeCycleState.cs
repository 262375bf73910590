/*
 * Lifecycle state that the base class selects while the session is valid for pages whose feature
 * is not agencies, status update, mail or compensation. It keeps all base behaviour and event
 * handling. It only stores the rating service and fixes the update strategy that the base class
 * installs in OnEnter.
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
    public class DefaultConnectedApplicationLifeCycleState : ApplicationLifeCycleStateBase
    {
        public DefaultConnectedApplicationLifeCycleState(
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
            // Takes the factory's full update preset, the same one the start state uses.
            UpdateStrategy = updateStrategyFactory.StrategyWithFullUpdate();
        }
    }
}
