/*
 * Lifecycle state built with the full update preset, the same one the default connected state
 * uses. The base class's state selection never picks this type, and it otherwise keeps all base
 * event wiring and transitions. Its OnAppStart override defers entirely to the base class, so
 * startup behaves as in every other state.
 */
using System.Threading.Tasks;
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
    public class StartApplicationLifeCycleState : ApplicationLifeCycleStateBase
    {
        public StartApplicationLifeCycleState(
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
			RatingConfigurationService = ratingConfigurationService;
            // The full update preset is passed to the model updater when OnEnter runs.
            UpdateStrategy = updateStrategyFactory.StrategyWithFullUpdate();
        }

        /// <summary>
        /// Behaves exactly like the base OnAppStart: model update if needed, then the store URL
        /// refresh, then the calendar notification refresh, in that order.
        /// </summary>
        public override async Task OnAppStart()
        {
            await base.OnAppStart();
        }
    }
}
