/*
 * Wraps a connection executor: connect, disconnect, their events and the disconnect loading
 * message pass straight through, while session locking is handled here. Connect first sets the
 * lifecycle auth filter's need-authenticate flag to false. LockSession raises
 * LockSessionRequested, runs the lock task as a modal action with its own loading message, marks
 * the connection state as disconnected and returns the result; any exception is logged and
 * reported as Failure.
 */
using System;
using System.Threading.Tasks;
using SeldeTo.Connect;
using SeldeTo.Connect.Internal;
using SeldeTo.Connect.Services;
using SeldeTo.Core.ActionsManager;
using prinevio.Sources.Services.Auth.Filters;
using prinevio.Sources.Services.LoginValteren.Tasks;
using NormeZo.LoggerFacade;

namespace prinevio.Sources.Services.LoginValteren
{
    public class ValterenConnectionExecutor : IValterenConnectionExecutor
    {
        readonly IConnectionExecutor _delegate;
        readonly ISessionLockTask _sessionLockTask;
        readonly IConnectionStateController _connectionStateController;
        readonly ILifecycleAuthFilterService _authFilterService;
        readonly IModalActionsManager _modalActionsManager;

        /// <summary>
        /// Subscriptions are forwarded to the wrapped executor, so it raises these events, not this
        /// class.
        /// </summary>
        public event Action ConnectionRequested
        {
            add => _delegate.ConnectionRequested += value;
            remove => _delegate.ConnectionRequested -= value;
        }

        public event Action DisconnectionRequested
        {
            add => _delegate.DisconnectionRequested += value;
            remove => _delegate.DisconnectionRequested -= value;
        }

        /// <summary>
        /// Raised before the lock starts, even when the lock then fails.
        /// </summary>
        public event EventHandler LockSessionRequested;

        public ValterenConnectionExecutor(IConnectionExecutor connectionExecutor,
                                      ISessionLockTask sessionLockTask,
                                      IConnectionStateController connectionStateController,
                                      ILifecycleAuthFilterService authFilterService,
                                      IModalActionsManager modalActionsManager)
        {
            _delegate = connectionExecutor;
            _sessionLockTask = sessionLockTask;
            _connectionStateController = connectionStateController;
            _authFilterService = authFilterService;
            _modalActionsManager = modalActionsManager;
        }

        public string DisconnectLoadingMessage
        {
            get => _delegate.DisconnectLoadingMessage;
            set => _delegate.DisconnectLoadingMessage = value;
        }

        /// <summary>
        /// Kept here, unlike DisconnectLoadingMessage which lives on the wrapped executor; null
        /// unless set.
        /// </summary>
        public string LockSessionLoadingMessage { get; set; }

        public Task<ConnectionResult> Connect(Func<ConnectionResult, Task> endConnectionHandler = null)
        {
          // Set before delegating, so the flag stays false even if the connection then fails.
          _authFilterService.SetNeedAuthenticate(false);
          return _delegate.Connect(endConnectionHandler);
        }

        public Task<DisconnectionResult> Disconnect()
        {
            return _delegate.Disconnect();
        }

        public async Task<SessionLockResult> LockSession()
        {
            LockSessionRequested?.Invoke(this, EventArgs.Empty);
            try
            {
                var result = await _modalActionsManager.ExecuteModalAction(_sessionLockTask.LockSession, LockSessionLoadingMessage);
                // Reached only when the lock task returns; if it throws, the state is not marked
                // disconnected.
                _connectionStateController.MarkAsDisconnected();
                return result;
            } 
            catch (Exception e)
            {
                Logger.Debug("Lock session failed: {0}", e.Message, e);
                return SessionLockResult.Failure;
            }
        }

        static readonly ILogger Logger = Log.ForContext<ValterenConnectionExecutor>();

    }
}
