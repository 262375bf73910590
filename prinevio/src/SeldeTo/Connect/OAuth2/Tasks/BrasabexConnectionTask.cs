/*
 * Starts a login flow by navigating to the login page and returns a task that completes when a
 * BrasabexConnectionMessage reports the outcome through the messenger. Connect and the message
 * handler share one TaskCompletionSource. While that task is pending, repeated Connect calls
 * return the same task instead of opening another login page.
 */
using SeldeTo.Connect;
using SeldeTo.Connect.Services;
using prinevio.Messaging;
using System.Threading.Tasks;
using NormeZo.Forms.Extras.Navigations;
using Xamarin.Forms;

namespace SeldeTo.Connect.OAuth2.Tasks
{
    public class BrasabexConnectionTask : IConnectionTask
    {
        private readonly INavigationService _navigationService;
        private readonly GalaSoft.MvvmLight.Messaging.IMessenger _messenger;
        private readonly object _lock = new object();
        private TaskCompletionSource<ConnectionResult> _connectionTaskCompletionSource;

        public BrasabexConnectionTask(INavigationService navigationService, GalaSoft.MvvmLight.Messaging.IMessenger messenger)
        {
            _navigationService = navigationService;
            _messenger = messenger;
        }

        public Task<ConnectionResult> Connect()
        {
            // A pending task is reused as it is. A completed task, or no task at all, falls
            // through to create a fresh source, so calling again after success or failure starts a
            // new login.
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
            // Unregistering first keeps at most one handler subscribed for this instance, so a
            // single message is not handled twice.
            _messenger.Unregister(this);
            _messenger.Register<BrasabexConnectionMessage>(this, HandleOnConnectionMessage);

            // The task completes only when an BrasabexConnectionMessage arrives; if none is ever
            // sent, the task stays pending.
            _navigationService.NavigateTo("LoginPage");
            return _connectionTaskCompletionSource.Task;
        }

        private void HandleOnConnectionMessage(BrasabexConnectionMessage message)
        {
            switch (message.ConnectionState)
            {

                // Done and Failed both complete normally with a ConnectionResult. Canceled instead
                // cancels the task, so awaiters get a TaskCanceledException. Any other state
                // leaves the task pending.
                case BrasabexConnectionState.Done:
                    _connectionTaskCompletionSource.TrySetResult(ConnectionResult.SUCCEED);
                    break;
                case BrasabexConnectionState.Canceled:
                    _connectionTaskCompletionSource.TrySetCanceled();
                    break;
                case BrasabexConnectionState.Failed:
                    _connectionTaskCompletionSource.TrySetResult(ConnectionResult.FAILED);
                    break;
            }
            // The handler is removed after the first message whatever its state, so later messages
            // are ignored until Connect is called again.
            _messenger.Unregister(this);
        }
    }
}
