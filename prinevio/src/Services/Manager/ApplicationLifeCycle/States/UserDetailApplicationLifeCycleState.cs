/*
 * Lifecycle state that hands its shared services to ApplicationLifeCycleStateBase and additionally
 * sets a rating configuration service and an update strategy built without user information.
 */
using SeldeTo.Core.Services.LifeCycle.StateManager;
using SeldeTo.Core.Services.Navigation;
using SeldeTo.Core.Session;
using prinevio.Sources.Model.User;
using prinevio.Sources.Services.LocalNotifications;
using prinevio.Sources.Services.Manager.Updater;
using prinevio.Sources.Services.Manager.Updater.Strategy;
using prinevio.Sources.Services.Pages.Enum;
using prinevio.Sources.Services.Rating;
using NormeZo.Utils.Extensions.Strings;
using NormeZo.LocalNotifications;
using SeldeTo.Core.Services.FeaturesPages;

namespace prinevio.Sources.Services.Manager.ApplicationLifeCycle.States
{
    public class UserDetailApplicationLifeCycleState:ApplicationLifeCycleStateBase
    {
        /// <summary>
        /// C# runs the base constructor before this body, so RatingConfigurationService and
        /// UpdateStrategy are still unset while the base constructor executes;
        /// ratingConfigurationService is not passed to the base at all.
        /// </summary>
        public UserDetailApplicationLifeCycleState(IApplicationLifeCycleStateManager applicationLifeCycleStateManager, IFeaturesPagesService<Feature> featuresPageService, IPeLoginNavigationService<IPeUser> navigationService, ISessionManager<IPeUser> sessionManager, IUpdateStrategyFactory updateStrategyFactory, IRatingConfigurationService ratingConfigurationService, IModelUpdater modelUpdater, INewStatusUpdateCalendarLocalNotification newStatusUpdateCalendarLocalNotification) : base(applicationLifeCycleStateManager, featuresPageService, navigationService, sessionManager, modelUpdater, newStatusUpdateCalendarLocalNotification)
        {
            RatingConfigurationService = ratingConfigurationService;
            // The strategy is requested once, when the state is built, and the factory itself is
            // not kept.
            UpdateStrategy = updateStrategyFactory.StrategyWithoutUserInformation();
        }
    }
}
