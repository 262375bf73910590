using System;
using NormeZo.Tasks.Executors;

namespace SeldeTo.Connect.Configuration
{
    /// <summary>
    /// Classe responsable de déconnecter l'utilisateur lorsque la connexion est désactivée par la
    /// configuration.
    /// </summary>
    public class ConnectionConfigurationChangeHandler : IDisposable
    {
        readonly IConnectionConfigurationService _connectionConfigurationService;
        readonly IConnectionExecutor _connectionExecutor;
        readonly ITaskExecutor _taskExecutor;

        bool _disposed;

        /// <inheritdoc />
        public ConnectionConfigurationChangeHandler(IConnectionConfigurationService connectionConfigurationService, IConnectionExecutor connectionExecutor,
            ITaskExecutor taskExecutor)
        {
            _connectionConfigurationService = connectionConfigurationService;
            _connectionExecutor = connectionExecutor;
            _taskExecutor = taskExecutor;

            _connectionConfigurationService.IsConnectionEnabledChanged += OnIsConnectionEnabledChanged;
        }

        private void OnIsConnectionEnabledChanged()
        {
            // Enabling the connection again connects nobody; the user signs in when needed.
            if (!_connectionConfigurationService.IsConnectionEnabled)
            {
                _taskExecutor.Execute(async () =>
                {
                    await _connectionExecutor.Disconnect();
                });
            }
        }

        /// <inheritdoc />
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Méthode virtuelle permettant de libérer les ressources nécessaires.
        /// </summary>
        /// <param name="disposing"></param>
        protected virtual void Dispose(bool disposing)
        {
            if (!_disposed)
            {
                if (disposing)
                {
                    _connectionConfigurationService.IsConnectionEnabledChanged -= OnIsConnectionEnabledChanged;
                }

                _disposed = true;
            }
        }
    }
}
