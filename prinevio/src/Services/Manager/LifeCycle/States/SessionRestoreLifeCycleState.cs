/*
 * Lifecycle state that restores the saved session once per instance. The first entry enables the
 * auth filter, listens for session expiry, awaits RestoreSessionAtApplicationStart, tells the
 * rating configuration service the restore is done and clears NeedsRestoreSession; later entries
 * only enable the filter. Entry returns false and skips the base OnEnter, so no update strategy is
 * installed.
 */
using System.Threading.Tasks;
using prinevio.Sources.Services.Popups.Rating;
using NormeZo.LoggerFacade;

namespace prinevio.Sources.Services.Manager.LifeCycle.States
{
    public class SessionRestoreLifeCycleState : LifeCycleStateBase
    {
        private static ILogger Logger = Log.ForContext<SessionRestoreLifeCycleState>();
        private readonly IRatingConfigurationService _ratingConfigurationService;

        public bool NeedsRestoreSession { get; private set; } = true;

        public SessionRestoreLifeCycleState(LifeCycleStateContext context, IRatingConfigurationService ratingConfigurationService) : base(context)
        {
            _ratingConfigurationService = ratingConfigurationService;
        }

        public override async Task<bool> OnEnter()
        {

            Context.AuthFilterService.IsEnabled = true;
            
            if (NeedsRestoreSession)
            {
                // Subscribed before the restore so that an expiry raised during it is logged;
                // OnExit removes it.
                Context.SessionManager.SessionExpired += this.HandleSessionExpired;
                await Context.SessionManager.RestoreSessionAtApplicationStart();
                
                _ratingConfigurationService.TriggerSessionRestoreDone();
                
                // Cleared only after both steps complete; if the restore throws, the flag stays
                // true and the next entry tries again.
                NeedsRestoreSession = false;
            }

            return false;
        }

       


        private void HandleSessionExpired()
        {
            Logger.Debug($"Session was expired on session restore");
        }

        public override Task OnExit()
        {
            Context.SessionManager.SessionExpired -= this.HandleSessionExpired;
            return base.OnExit();
        }
    }
}
