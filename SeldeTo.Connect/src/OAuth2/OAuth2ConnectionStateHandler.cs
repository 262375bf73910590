/*
 * Keeps an IConnectionStateController in step with the OAuth2 session. It asks the session manager
 * whether the user is authenticated once at construction and again after each SessionRestored
 * event, then marks the controller connected or disconnected from the answer. On SessionExpired it
 * marks the controller disconnected directly. The checks are handed to the injected task executor
 * rather than awaited, and Dispose removes both event subscriptions.
 */
using SeldeTo.Connect.Internal;
using System;
using System.Threading.Tasks;
using NormeZo.Net.OAuth2;
using NormeZo.Tasks.Executors;

namespace SeldeTo.Connect.OAuth2
{
    /// <summary>
    /// Classe responsable de mettre à jour l'état de <see cref="IConnectionStateController"/> à partir des état de connexion et
    /// de déconnexion.
    /// </summary>
    public class OAuth2ConnectionStateHandler : IDisposable
    {
        readonly IOAuth2SessionManager _oauthSessionManager;
        readonly IConnectionStateController _connectionStateController;
        readonly ITaskExecutor _taskExecutor;

        /// <summary>
        /// Set by the first Dispose call, so later calls do nothing.
        /// </summary>
        bool _disposed;

        /// <inheritdoc />
        public OAuth2ConnectionStateHandler(IOAuth2SessionManager oauthSessionManager, IConnectionStateController connectionStateController,
            ITaskExecutor taskExecutor)
        {
            _connectionStateController = connectionStateController;
            _taskExecutor = taskExecutor;
            _oauthSessionManager = oauthSessionManager;

            // Subscriptions are made before the first check is queued, so a restore that happens
            // during that check queues another one.
            _oauthSessionManager.SessionRestored += OnSessionRestored;
            _oauthSessionManager.SessionExpired += OnSessionExpired;

            // Initial check sets the state from the session manager even if neither event ever
            // fires.
            _taskExecutor.Execute(async () =>
            {
                await CheckStateAsync();
            });
        }

        private void OnSessionRestored()
        {
            _taskExecutor.Execute(async () =>
            {
                await CheckStateAsync();
            });
        }

        private void OnSessionExpired()
        {
            // Expiry needs no query to the session manager; the state is set to disconnected at
            // once.
            _connectionStateController.MarkAsDisconnected();
        }

        /// <inheritdoc />
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Vérifie si l'utilisateur est déjà authentifié et met à jour l'état de connexion.
        /// </summary>
        async Task CheckStateAsync()
        {
            // Both outcomes write the controller, so a check also corrects a state that was set
            // earlier from an event.
            var isAuthenticated = await _oauthSessionManager.IsAuthenticated();

            if (isAuthenticated)
            {
                _connectionStateController.MarkAsConnected();
            }
            else
            {
                _connectionStateController.MarkAsDisconnected();
            }
        }

        /// <summary>
        /// Méthode virtuelle permettant de libérer les ressources nécessaires.
        /// </summary>
        /// <param name="disposing"></param>
        protected virtual void Dispose(bool disposing)
        {
            // Handlers are removed only on an explicit Dispose (disposing true); _disposed is set
            // in either case.
            if (!_disposed)
            {
                if (disposing)
                {
                    _oauthSessionManager.SessionExpired -= OnSessionExpired;
                    _oauthSessionManager.SessionRestored -= OnSessionRestored;
                }

                _disposed = true;
            }
        }
    }
}
