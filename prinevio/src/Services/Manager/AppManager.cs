/*
 * Reacts to completed status updates once Init has run. Init registers a single messenger handler,
 * and Dispose removes it. For each StatusUpdateCompletedDone message, the handler first shows the
 * promoter page, then resets navigation to the home page, and finally triggers the rating
 * actualization, in that order. Current resolves the manager from the dependency container.
 */
using System;
using System.Threading.Tasks;
using GalaSoft.MvvmLight.Messaging;
using SeldeTo.Core.Services.Navigation;
using prinevio.Sources.Messaging;
using prinevio.Sources.Model.Manager;
using prinevio.Sources.Model.User;
using prinevio.Sources.Services.PromotePartnerApp;
using prinevio.Sources.Services.Popups.Rating;
using Serilog;
using NormeZo.DI;

namespace prinevio.Sources.Services.Manager
{
    public class AppManager : IAppManager, IDisposable
    {
        /// <summary>
        /// A single logger is shared by all instances.
        /// </summary>
        private static ILogger Logger = Log.ForContext<AppManager>();

        private readonly IPeLoginNavigationService<IPeUser> _navigationService;

        private readonly IMessenger _messenger;

        private readonly IAppPromoter _appPromoter;

        private readonly IRatingConfigurationService _ratingConfigurationService;

        /// <summary>
        /// Guards Init; Dispose never resets it, so calling Init after Dispose does not register
        /// again.
        /// </summary>
        private bool _initialized = false;

        public AppManager(IAppPromoter appPromoter, IRatingConfigurationService ratingConfigurationService, IPeLoginNavigationService<IPeUser> navigationService, IMessenger messenger)
        {
            this._navigationService = navigationService;
            this._messenger = messenger;
            this._appPromoter = appPromoter;
            this._ratingConfigurationService = ratingConfigurationService;
        }

        public static IAppManager Current {
            get {
                // Resolved from the container on every access; nothing is cached here.
                return DependencyResolver.Current.Resolve<IAppManager>();
            }
        }

        public void Dispose()
        {
            // Removes this recipient's StatusUpdateCompletedDone registrations, so later messages
            // no longer trigger navigation.
            _messenger.Unregister<StatusUpdateCompletedDone>(this as object);
        }

        public void Init()
        {
            // Repeated calls return early, which keeps exactly one registration.
            if (this._initialized) {
                return;
            }

            SetupStatusUpdateDone();
            this._initialized = true;
        }

        /// <summary>
        /// Define action to do after the validate of the communication 
        /// </summary>
        private void SetupStatusUpdateDone()
        {
            this._messenger.Register<StatusUpdateCompletedDone>(
                this,
                async x => {
                    try {
                        await _appPromoter.ShowAppPage(false);
                        await this._navigationService.GoToHomePageAndResetNavigation(true);
                        // Runs only after both awaits finish; a cancellation skips it and is only
                        // logged at debug level.
                        this._ratingConfigurationService.TriggerActualizationCompletedDone();
                    } catch (TaskCanceledException) {
                        Logger.Debug("Task was canceled");
                    }
                });
        }
    }
}
