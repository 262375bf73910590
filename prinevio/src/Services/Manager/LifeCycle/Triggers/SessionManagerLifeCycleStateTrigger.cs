/*
 * Advances the lifecycle state machine whenever the session manager reports session expiry or
 * changed user data. Init subscribes both handlers and requests the next state once. Dispose
 * removes both subscriptions, and the _disposed flag makes a second Dispose a no-op. Each event
 * only calls Next; which state follows is decided by the current state's Next or by the transition
 * strategy.
 */
using prinevio.Sources.Model.Session;
using prinevio.Sources.Model.User;
using SeldeTo.Core.Services.LifeCycleState;
using NormeZo.LoggerFacade;

namespace prinevio.Sources.Services.Manager.LifeCycle.Triggers
{
    using System;
    using System.Threading.Tasks;

    // ----------------------------------------------------

    public class SessionManagerLifeCycleStateTrigger : ILifeCycleStateTrigger, IDisposable
    {
        private static readonly ILogger Logger = Log.ForContext<SessionManagerLifeCycleStateTrigger>();

        // ----------------------------------------------------

        private readonly ISessionManager _sessionManager;
        private readonly ILifeCycleStateManager _stateManager;
        
        /// <summary>
        /// Set on the first Dispose so that later calls skip the unsubscribes.
        /// </summary>
        private bool _disposed;

        // ----------------------------------------------------

        public SessionManagerLifeCycleStateTrigger(ILifeCycleStateManager stateManager, ISessionManager sessionManager)
        {
            _stateManager = stateManager;
            _sessionManager = sessionManager;
        }

        // ----------------------------------------------------

        public Task Init()
        {
            // Init has no guard, so calling it twice subscribes each handler twice and each event
            // then calls Next twice.
            _sessionManager.SessionExpired += HandleOnSessionExpired;
            _sessionManager.UserDataChanged += HandleOnUserLoginChanged;
            _stateManager.Next();
            
            return Task.FromResult(0);
        }

        // ----------------------------------------------------
        
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        
        /// <summary>
        /// With disposing false both event subscriptions are left in place; this class declares no
        /// finalizer of its own.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!_disposed)
            {
                if (disposing)
                {
                    _sessionManager.SessionExpired -= HandleOnSessionExpired;
                    _sessionManager.UserDataChanged -= HandleOnUserLoginChanged;
                }
                _disposed = true;
            }
        }

        // ----------------------------------------------------

        private void HandleOnUserLoginChanged(IPeUser user)
        {
            // Logs only whether the user is null; a null user and a non-null user both lead to
            // Next.
            Logger.Debug("SessionManagerLifeCycleStateTrigger.HandleOnUserLoginChanged userIsNull={0}", user == null);
            _stateManager.Next();
        }

        private void HandleOnSessionExpired()
        {
            // Expiry carries no data, so the state to move to is left to the state manager's Next.
            Logger.Debug("SessionManagerLifeCycleStateTrigger.HandleOnSessionExpired");
            _stateManager.Next();
        }
    }
}
