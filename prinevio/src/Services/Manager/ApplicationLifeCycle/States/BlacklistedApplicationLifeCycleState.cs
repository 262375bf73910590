/*
 * Lifecycle state used when the application is blacklisted and an update is required. It builds on
 * ApplicationLifeCycleStateBase with the same services. After the base constructor runs, it clears
 * the update strategy and rating configuration. On entry it runs the base entry logic first and
 * then logs a warning.
 */
using SeldeTo.Core.Services.FeaturesPages;
using SeldeTo.Core.Services.LifeCycle.StateManager;
using SeldeTo.Core.Services.Navigation;
using SeldeTo.Core.Session;
using prinevio.Sources.Model.User;
using prinevio.Sources.Services.LocalNotifications;
using prinevio.Sources.Services.Manager.Updater;
using prinevio.Sources.Services.Pages.Enum;
using Serilog;

namespace prinevio.Sources.Services.Manager.ApplicationLifeCycle.States
{
    public class BlacklistedApplicationLifeCycleState : ApplicationLifeCycleStateBase
    {
        private static Serilog.ILogger Logger = Log.ForContext<BlacklistedApplicationLifeCycleState>();

        public BlacklistedApplicationLifeCycleState(
            IApplicationLifeCycleStateManager applicationLifeCycleStateManager,
            IFeaturesPagesService<Feature> featuresPageService,
            IPeLoginNavigationService<IPeUser> navigationService,
            ISessionManager<IPeUser> sessionManager,
            IModelUpdater modelUpdater,
            INewStatusUpdateCalendarLocalNotification newStatusUpdateCalendarLocalNotification)
            : base(
                applicationLifeCycleStateManager,
                featuresPageService,
                navigationService,
                sessionManager,
                modelUpdater,
                newStatusUpdateCalendarLocalNotification)
        {
            // on nullifie les services dont on a pas besoin
            UpdateStrategy = null;
            RatingConfigurationService = null;
        }

        /// <see cref="ApplicationLifeCycleStateBase.OnEnter"/>
        public override void OnEnter()
        {
            // The base entry behaviour runs before the warning, so the log entry records that the
            // state was entered.
            base.OnEnter();

            Logger.Warning("BlacklistedApplicationLifeCycleState->OnEnter : Application is blacklisted - update is required");
        }
    }
}
