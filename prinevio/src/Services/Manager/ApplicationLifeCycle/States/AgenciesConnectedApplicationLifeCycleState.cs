/*
 * Lifecycle state that the base class selects when the current page belongs to the agencies
 * feature and the session is valid. It keeps all of the base class's event wiring and state
 * selection. It differs from its siblings only in the rating service it stores and the update
 * strategy it builds once at construction. The base class's OnEnter later hands that strategy to
 * the model updater.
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
    public class AgenciesConnectedApplicationLifeCycleState : ApplicationLifeCycleStateBase
    {
        public AgenciesConnectedApplicationLifeCycleState(
            IApplicationLifeCycleStateManager applicationLifeCycleStateManager,
            IFeaturesPagesService<Feature> featuresPageService,
			IPeLoginNavigationService<IPeUser> navigationService, 
			ISessionManager<IPeUser> sessionManager, 
			IRatingConfigurationService ratingConfigurationService,
            IModelUpdater modelUpdater, 
            IUpdateStrategyFactory updateStrategyFactory,
            INewStatusUpdateCalendarLocalNotification newStatusUpdateCalendarLocalNotification) : 
        base(
                applicationLifeCycleStateManager,
                featuresPageService,
                navigationService,
                sessionManager,
                modelUpdater,
                newStatusUpdateCalendarLocalNotification)
        {
			// Without this assignment the base class's null-conditional calls in OnAppStart and
			// OnAppResume skip the store URL refresh.
			RatingConfigurationService = ratingConfigurationService;
			// The strategy is the factory's StrategyWithoutAgencies preset, fixed for the life of
			// this instance.
			UpdateStrategy = updateStrategyFactory.StrategyWithoutAgencies();
        }
    }
}
