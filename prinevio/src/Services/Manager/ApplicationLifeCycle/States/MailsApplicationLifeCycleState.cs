/*
 * Defines a lifecycle state that hands its navigation, session, feature-page, model-updater and
 * notification dependencies to the shared state base, then sets its own rating configuration and a
 * full-update strategy.
 */
using prinevio.Sources.Model.User;
using prinevio.Sources.Services.LocalNotifications;
using prinevio.Sources.Services.Manager.Updater;
using prinevio.Sources.Services.Manager.Updater.Strategy;
using prinevio.Sources.Services.Pages.Enum;
using prinevio.Sources.Services.Rating;
using SeldeTo.Core.Session;
using SeldeTo.Core.Services.FeaturesPages;
using SeldeTo.Core.Services.LifeCycle.StateManager;
using SeldeTo.Core.Services.Navigation;

namespace prinevio.Sources.Services.Manager.ApplicationLifeCycle.States
{
    public class MailsApplicationLifeCycleState : ApplicationLifeCycleStateBase
    {
        /// <summary>
        /// The update strategy factory is not kept; it is called once here and only the strategy it
        /// returns is stored.
        /// </summary>
        public MailsApplicationLifeCycleState(IApplicationLifeCycleStateManager applicationLifeCycleStateManager, IFeaturesPagesService<Feature> featuresPageService, IPeLoginNavigationService<IPeUser> navigationService, ISessionManager<IPeUser> sessionManager, IUpdateStrategyFactory updateStrategyFactory, IRatingConfigurationService ratingConfigurationService, IModelUpdater modelUpdater, INewStatusUpdateCalendarLocalNotification newStatusUpdateCalendarLocalNotification)
            : base(applicationLifeCycleStateManager, featuresPageService, navigationService, sessionManager, modelUpdater, newStatusUpdateCalendarLocalNotification)
        {
            // RatingConfigurationService and UpdateStrategy are not declared in this class, so
            // both are inherited members of the state base.
            RatingConfigurationService = ratingConfigurationService;
            // This runs after the base constructor, so any base constructor code reading
            // UpdateStrategy sees its earlier value, not the full-update strategy.
            UpdateStrategy = updateStrategyFactory.StrategyWithFullUpdate();
        }
    }
}
