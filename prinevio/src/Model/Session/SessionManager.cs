/*
 * Chooses one of two inner session managers from the IsValterenOpen configuration flag and
 * forwards most session calls to whichever is current. When the flag changes, it locks a valid
 * session and re-raises expiry. Then it moves its handlers from the old inner manager to the new
 * one. Expiry and user changes from the inner manager start an update of every registered model
 * and re-raise the event on the main thread. A one-slot semaphore makes concurrent callers share
 * one restore task and keeps restore setup and Connect from overlapping.
 */
using SeldeTo.Connect.Services;
using prinevio.Sources.Model.User;
using System;
using System.Threading.Tasks;
using NormeZo.Forms.Extras.DeviceProxies;
using NormeZo.LoggerFacade;
using NormeZo.Tasks.Executors;
using prinevio.Sources.Model.Configuration;
using prinevio.Sources.Res;
using System.Threading;

namespace prinevio.Sources.Model.Session
{
    public class SessionManager : ISessionManager
    {
        /// <summary>
        /// All three events start with an empty handler, so raising them needs no null check even
        /// with no subscribers.
        /// </summary>
        public event Action<IPeUser> UserDataChanged = (_) => { };

        public event Action LoginSucceeded = () => { };

        public event Action SessionExpired = () => { };

        protected bool IsValterenEnabled => _configurationManager.IsValterenOpen;
        protected IInnerSessionManager CurrentSessionManager { get; private set; }

        private static readonly ILogger Logger = Log.ForContext<SessionManager>();
        private readonly IBrasabexSessionManager _brasabexSessionManager;
        private readonly IValterenSessionManager _valterenSessionManager;
        private readonly IAppConfigurationManager _configurationManager;
        private readonly ITaskExecutor _taskExecutor;
        private readonly Services.Manager.Registry.IUpdatableModelRegistry _modelRegistry;
        private readonly IDeviceProxyService _deviceProxy;
        private readonly IPeUserInfoTracker _tracker;
        /// <summary>
        /// Latest restore started; it is reused while running and replaced once completed, so a
        /// finished or faulted restore can be retried.
        /// </summary>
        private Task _sessionRestoreTask = null;
        /// <summary>
        /// One slot only: it guards creation of the restore task and the whole Connect call.
        /// </summary>
        private readonly SemaphoreSlim _sessionRestoreSemaphoreSlim = new SemaphoreSlim(1, 1);
        private bool _disposed = false;

        public SessionManager(IBrasabexSessionManager brasabexSessionManager, IValterenSessionManager valterenSessionManager, IAppConfigurationManager configurationManager, ITaskExecutor taskExecutor,
            Services.Manager.Registry.IUpdatableModelRegistry modelRegistry, IDeviceProxyService deviceProxy, IPeUserInfoTracker tracker)
        {
            _brasabexSessionManager = brasabexSessionManager;
            _valterenSessionManager = valterenSessionManager;
            _configurationManager = configurationManager;
            _taskExecutor = taskExecutor;
            _modelRegistry = modelRegistry;
            _deviceProxy = deviceProxy;
            _tracker = tracker;
            // The current manager is chosen and its handlers attached before listening for
            // configuration changes, so forwarding members never see a null manager.
            SetCurrentSessionManager();
            _configurationManager.ConfigurationChanged += HandleOnConfigurationChanged;
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            // The flag makes repeated Dispose calls no-ops. Unsubscribing stops the inner manager
            // and configuration from calling back into this object.
            if (!_disposed)
            {
                if (disposing)
                {
                    RemoveSessionHandlers();
                    _configurationManager.ConfigurationChanged -= HandleOnConfigurationChanged;
                }
                _disposed = true;
            }
        }

        public void AddHandlers()
        {
            // Each call adds one more subscription, and SetCurrentSessionManager removes the old
            // ones first so each handler stays attached once.
            if (CurrentSessionManager != null)
            {
                CurrentSessionManager.SessionExpired += HandleSessionExpired;
                CurrentSessionManager.UserDataChanged += HandleUserLoginChanged;
            }
        }

        public void RemoveSessionHandlers()
        {
            if (CurrentSessionManager != null)
            {
                CurrentSessionManager.SessionExpired -= HandleSessionExpired;
                CurrentSessionManager.UserDataChanged -= HandleUserLoginChanged;
            }
        }

        private void SetCurrentSessionManager()
        {
            // Handlers leave the outgoing manager before it is replaced; otherwise it could still
            // call into this object.
            RemoveSessionHandlers();

            if (IsValterenEnabled)
            {
                CurrentSessionManager = _valterenSessionManager;
            }
            else
            {
                CurrentSessionManager = _brasabexSessionManager;
            }

            AddHandlers();
        }

        /// <summary>
        /// Forwarding members resolve CurrentSessionManager at call time, so they follow a switch
        /// made by a configuration change.
        /// </summary>
        public virtual IPeUser CurrentUser => CurrentSessionManager.CurrentUser;

        public virtual bool IsSessionValid() => CurrentSessionManager.IsSessionValid();

        public virtual Task CheckSession() => CurrentSessionManager.CheckSession();

        public bool IsRestoringSession()
        {
            // Wait(0) tries the semaphore without blocking. If it is held by a restore setup or a
            // Connect, the task field is read once into a local and checked without the lock.
            if (!_sessionRestoreSemaphoreSlim.Wait(0))
            {
                var restoreTask = _sessionRestoreTask;
                return restoreTask != null && !restoreTask.IsCompleted;
            }
            try
            {
                return _sessionRestoreTask != null && !_sessionRestoreTask.IsCompleted;
            }
            finally
            {
                _sessionRestoreSemaphoreSlim.Release();
            }

        }

        /// <summary>
        /// The check runs twice. The outer one skips the semaphore while a restore is running. The
        /// inner one, under the semaphore, lets two callers arriving together get the same task.
        /// The first creates it; the second re-checks and returns it. The semaphore is released
        /// once the task exists, so the restore itself runs outside the lock. Wait() blocks the
        /// calling thread, for example while a Connect holds the semaphore.
        /// </summary>
        public virtual Task RestoreSessionAtApplicationStart()
        {
            if (_sessionRestoreTask == null || _sessionRestoreTask.IsCompleted)
            {
                _sessionRestoreSemaphoreSlim.Wait();
                try
                {
                    if (_sessionRestoreTask == null || _sessionRestoreTask.IsCompleted)
                    {
                        _sessionRestoreTask = RestoreSessionAsync();
                    }
                }
                finally
                {
                    _sessionRestoreSemaphoreSlim.Release();
                }
            }

            return _sessionRestoreTask;
        }

        private async Task RestoreSessionAsync()
        {
            // The restore goes through whichever manager is current after configuration is ready.
            await _configurationManager.Ready();
            await CurrentSessionManager.RestoreSessionAtApplicationStart();
        }

        public virtual async Task<ConnectionResult> Connect(Func<ConnectionResult, Task> endConnectionHandler = null)
        {
            // The semaphore is held for the whole connection, including endConnectionHandler, and
            // released in finally even if Connect throws.
            await _sessionRestoreSemaphoreSlim.WaitAsync();
            try
            {
                var result = await CurrentSessionManager.Connect(endConnectionHandler);
                // Only SUCCEED notifies the tracker and raises LoginSucceeded; every other result
                // is simply returned.
                if (result == ConnectionResult.SUCCEED)
                {
                    _tracker.ConnectionSucceded();
                    LoginSucceeded();
                }
                return result;
            }
            finally
            {
                _sessionRestoreSemaphoreSlim.Release();
            }
        }


        /// <summary>
        /// Both names are null when there is no user or no user info; the last name comes from
        /// UserInfo.Name.
        /// </summary>
        public string FirstNameUser => CurrentUser?.UserInfo?.FirstName;

        public string LastNameUser => CurrentUser?.UserInfo?.Name;

        public virtual Task Logout() => CurrentSessionManager.Logout();

        public virtual Task LockSession() => CurrentSessionManager.LockSession();

        /// <summary>
        /// Both inner managers are reset, not just the current one.
        /// </summary>
        public virtual void ForceResetUser()
        {
            _valterenSessionManager.ForceResetUser();
            _brasabexSessionManager.ForceResetUser();
        }

        public virtual async void HandleOnConfigurationChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Only IsValterenOpen changes matter. A valid session is locked on the outgoing
            // manager and expiry is raised before switching, so listeners see the old session end.
            if (e.PropertyName == nameof(IAppConfiguration.IsValterenOpen))
            {
                if (CurrentSessionManager.IsSessionValid())
                {
                    await CurrentSessionManager.LockSession();
                    HandleSessionExpired();
                }

                SetCurrentSessionManager();
            }
        }

        public virtual void HandleSessionExpired()
        {
            // The model refresh is handed to the executor before the event is raised, both on the
            // main thread.
            _deviceProxy.EnsureInvokeOnMainThread(() =>
            {
                UpdateModels();
                SessionExpired();
            });
        }

        public virtual void HandleUserLoginChanged(IPeUser user)
        {
            _deviceProxy.EnsureInvokeOnMainThread(() =>
            {
                UpdateModels();
                UserDataChanged(user);
            });
        }

        /// <summary>
        /// Update is started on every registered model, and the updates are then awaited together,
        /// so they run concurrently. The catch logs the message and does not rethrow.
        /// </summary>
        protected void UpdateModels()
        {
            try
            {
                _taskExecutor.Execute(async () =>
                {
                    var tasks = new System.Collections.Generic.List<Task>();
                    foreach (var model in _modelRegistry.GetAll())
                    {
                        Logger.Debug("updating model {0} (isUpdatePending={1}, status={2})", model, model.IsUpdatePending, model.Status);
                        tasks.Add(model.Update());
                    }
                    await Task.WhenAll(tasks);
                });
            }
            catch (Exception e)
            {
                Logger.Error("SessionManager->UpdateModels : cannot update models : {0}", e.Message, e);
            }
        }

        public Task<bool> AskUserDisconnectDuringChangeUser() => CurrentSessionManager.AskUserDisconnectDuringChangeUser();
        public Task<bool> AskUserDisconnection() => CurrentSessionManager.AskUserDisconnection();
    }
}
