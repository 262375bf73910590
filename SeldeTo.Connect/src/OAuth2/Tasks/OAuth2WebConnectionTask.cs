/*
 * Runs a web login by navigating to the page registered under the given key, passing both OAuth2
 * configurations as arguments. It then waits for a ConnectionMessage from the messenger to settle
 * the attempt: Done gives SUCCEED, Failed gives FAILED and Canceled cancels the returned task.
 * Callers that arrive while an attempt is pending share its task, and a completed attempt is
 * replaced on the next Connect.
 */
using GalaSoft.MvvmLight.Messaging;
using SeldeTo.Connect.Configuration;
using SeldeTo.Connect.Messaging;
using SeldeTo.Connect.OAuth2.Configuration;
using SeldeTo.Connect.OAuth2.Pages;
using SeldeTo.Connect.Services;
using System.Threading.Tasks;
using NormeZo.Forms.Extras.Navigations;

namespace SeldeTo.Connect.OAuth2.Tasks
{
    /// <summary>
    /// Implémentation métier de la tâche de Connexion.
    /// </summary>
    public class OAuth2WebConnectionTask : IConnectionTask
    {
        private readonly INavigationService _navigationService;
        private readonly IMessenger _messenger;
        private readonly IOAuth2WebConnectionPageConfiguration _pageConfiguration;
        private readonly IOAuth2WebConnectionViewConfiguration _webViewConfiguration;
        private readonly string _connectionPageKey;
        private TaskCompletionSource<ConnectionResult> _connectionTaskCompletionSource;
        private readonly object _lock = new object();

        public OAuth2WebConnectionTask(INavigationService navigationService, IMessenger messenger,
            IOAuth2WebConnectionPageConfiguration pageConfiguration, IOAuth2WebConnectionViewConfiguration webViewConfiguration, string connexionPageKey)
        {
            _navigationService = navigationService;
            _messenger = messenger;
            _pageConfiguration = pageConfiguration;
            _webViewConfiguration = webViewConfiguration;
            _connectionPageKey = connexionPageKey;
        }

        public Task<ConnectionResult> Connect()
        {
            // Fast path without locking; the check is repeated under the lock so that concurrent
            // callers cannot both start a navigation.
            if (_connectionTaskCompletionSource != null && !_connectionTaskCompletionSource.Task.IsCompleted)
            {
                return _connectionTaskCompletionSource.Task;
            }

            lock (_lock)
            {
                if (_connectionTaskCompletionSource != null && !_connectionTaskCompletionSource.Task.IsCompleted)
                {
                    return _connectionTaskCompletionSource.Task;
                }

                _connectionTaskCompletionSource = new TaskCompletionSource<ConnectionResult>();
            }

            // Removing any earlier registration first keeps a single handler for this instance, so
            // a message is not handled twice. The false argument is MvvmLight's keepTargetAlive,
            // so the handler is not kept alive by the messenger.
            _messenger.Unregister(this);
            _messenger.Register<ConnectionMessage>(this, HandleOnConnectionMessage, false);

            // Navigation is started but not awaited; the returned task completes only when a
            // matching message arrives.
            _navigationService.NavigateTo(_connectionPageKey, true, false, new object[] { _pageConfiguration, _webViewConfiguration });

            return _connectionTaskCompletionSource.Task;
        }

        /// <summary>
        /// The instance unregisters after any message, so only the first message received after
        /// Connect is handled.
        /// </summary>
        private void HandleOnConnectionMessage(ConnectionMessage message)
        {
            switch (message.ConnectionState)
            {
                case ConnectionState.Done:
                    _connectionTaskCompletionSource.TrySetResult(ConnectionResult.SUCCEED);
                    break;

                case ConnectionState.Canceled:
                    // A cancellation rather than a result: awaiting callers see
                    // TaskCanceledException, which ConnectionExecutor.Connect reports as
                    // CANCELLED.
                    _connectionTaskCompletionSource.TrySetCanceled();
                    break;

                case ConnectionState.Failed:
                    // A failure is reported as a normal FAILED result, not as an exception.
                    _connectionTaskCompletionSource.TrySetResult(ConnectionResult.FAILED);
                    break;
            }

            _messenger.Unregister(this);
        }
    }
}
