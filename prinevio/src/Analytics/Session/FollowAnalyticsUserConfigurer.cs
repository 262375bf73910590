/*
 * Keeps the Follow Analytics user id in step with the Valteren session. The constructor subscribes
 * to connection, user-data, expiry and disconnection-request events. Connection and data changes
 * copy the current user's unique id, but only while the session is valid, while expiry and a
 * requested disconnection clear the id. Dispose detaches all four handlers, so the instance must
 * be disposed to stop the updates.
 */
using System;
using SeldeTo.Analytics.Providers.FollowAnalytics;
using prinevio.Sources.Model.Session;
using prinevio.Sources.Model.User;
using prinevio.Sources.Services.LoginValteren;

namespace prinevio.Sources.Analytics.Session
{
    /// <summary>
    /// Configurer responsible for feeding logged user informations to Follow Analytics
    /// </summary>
    public class FollowAnalyticsUserConfigurer : IDisposable
    {
        private readonly IFollowAnalyticsFacade _facade;
        private readonly IValterenSessionManager _sessionManager;
        private readonly IValterenConnectionExecutor _connectionExecutor;
        private bool _disposed;

        public FollowAnalyticsUserConfigurer(
            IFollowAnalyticsFacade facade,
            IValterenSessionManager sessionManager,
            IValterenConnectionExecutor connectionExecutor)
        {
            _facade = facade;
            _sessionManager = sessionManager;
            _connectionExecutor = connectionExecutor;

            _sessionManager.ConnectionChanged += HandleOnConnectionChanged;
            _sessionManager.UserDataChanged += HandleOnUserDataChanged;
            _sessionManager.SessionExpired += HandleOnSessionExpired;
            _connectionExecutor.DisconnectionRequested += HandleOnDisconnectionRequested;
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Standard dispose pattern: the flag makes repeated calls harmless, and the handlers are
        /// removed only when disposing is true.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!_disposed)
            {
                if (disposing)
                {
                    _sessionManager.ConnectionChanged -= HandleOnConnectionChanged;
                    _sessionManager.UserDataChanged -= HandleOnUserDataChanged;
                    _sessionManager.SessionExpired -= HandleOnSessionExpired;
                    _connectionExecutor.DisconnectionRequested -= HandleOnDisconnectionRequested;
                }
                _disposed = true;
            }
        }

        private void SetUserId()
        {
            // An invalid session leaves the previously set id unchanged instead of clearing it.
            if (_sessionManager.IsSessionValid())
            {
                string userId = _sessionManager.CurrentUser?.UserInfo?.UniqueId;
                // Blank or whitespace ids are sent as null, the same value that is sent on logout.
                if (string.IsNullOrWhiteSpace(userId))
                {
                    userId = null;
                }

                SetUserId(userId);
            }
        }

        private void SetUserId(string userId)
        {
            _facade.User.SetUserId(userId);
        }

        private void HandleOnConnectionChanged(object sender, ConnectionChangedEventArgs args)
        {
            // A disconnection reported here does nothing; clearing the id relies on the expiry and
            // disconnection-request handlers.
            if (args.IsConnected)
            {
                SetUserId();
            }
        }

        private void HandleOnUserDataChanged(IPeUser user)
        {
            SetUserId();
        }

        private void HandleOnSessionExpired()
        {
            SetUserId(null);
        }

        private void HandleOnDisconnectionRequested()
        {
            SetUserId(null);
        }
    }
}
