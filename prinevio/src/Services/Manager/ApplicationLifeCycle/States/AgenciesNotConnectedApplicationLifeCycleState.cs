/*
 * Lifecycle state that the base class selects when the current page belongs to the agencies
 * feature but the session is not valid. Like its siblings, it reuses the base class's event
 * handling and state selection. It supplies only the rating service and a model update strategy,
 * which the base class passes to the model updater in OnEnter.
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
    public class AgenciesNotConnectedApplicationLifeCycleState : ApplicationLifeCycleStateBase
    {
        public AgenciesNotConnectedApplicationLifeCycleState(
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
			RatingConfigurationService = ratingConfigurationService;
			// Builds a custom strategy rather than a preset. Of the eight flags, only user detail
			// and notifications are true, so mails, agencies remote config, status config,
			// location context, client app update and employment details are left out.
			UpdateStrategy = updateStrategyFactory.Create(
				hasToUpdatedUserDetail: true, hasToUpdateNotifications: true, hasToUpdateMails: false,
                hasToUpdateAgenciesRemoteConfig: false, hasToUpdateStatusConfig: false, 
				hasToUpdateLocationContext: false, hasToClientAppUpdate: false, hasToEmploymentDetails: false);
        }
    }
}
