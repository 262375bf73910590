/*
 * Wraps another IConnectionTask and settles the OAuth2 session once that task ends. The session is
 * ended unless the inner task returned SUCCEED, and it is saved whenever the inner task returned a
 * result. Connect hands out one TaskCompletionSource task per attempt, so callers arriving while
 * an attempt is pending share it. The inner task's continuation is moved to the main thread, where
 * its outcome is copied into that shared task as a result, a cancellation or an exception.
 */
using SeldeTo.Connect.Services;
using System;
using System.Threading.Tasks;
using NormeZo.Forms.Extras.DeviceProxies;
using NormeZo.Net.OAuth2;

namespace SeldeTo.Connect.OAuth2.Tasks
{
    /// <summary>
    /// Implémentation métier de la fin de la tâche de Connexion.
    /// </summary>
    public class OAuth2EndConnectionTask : IConnectionTask
    {
        private readonly IConnectionTask _connectionTask;
        private readonly IOAuth2SessionManager _oauth2SessionManager;
        private TaskCompletionSource<ConnectionResult> _connectionTaskCompletionSource;
        private readonly object _lock = new object();

        public OAuth2EndConnectionTask(IConnectionTask connectionTask, IOAuth2SessionManager oauth2SessionManager)
        {
            _connectionTask = connectionTask;
            _oauth2SessionManager = oauth2SessionManager;
        }

        public Task<ConnectionResult> Connect()
        {
            // Fast path without locking. The check is repeated under the lock so that two
            // concurrent callers cannot both create a source and start the inner task.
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

                // A completed source is replaced, so a finished attempt is never handed out again.
                _connectionTaskCompletionSource = new TaskCompletionSource<ConnectionResult>();
            }

            // The continuation runs for every outcome of the inner task, faults and cancellation
            // included; its returned task is not awaited.
            _connectionTask.Connect().ContinueWith(previousTaskResult =>
            {
                DeviceProxy.BeginInvokeOnMainThread(async () =>
                {
                    await EndConnectionAfterConnectionTask(previousTaskResult);
                });
            });

            return _connectionTaskCompletionSource.Task;
        }

        private async Task EndConnectionAfterConnectionTask(Task<ConnectionResult> previousTaskResult)
        {
            try
            {
                if (previousTaskResult.IsCanceled)
                {
                    // Cancelled inner task: the session is ended first, then the outer task is
                    // cancelled, which awaiting callers see as TaskCanceledException.
                    await _oauth2SessionManager.EndAuthenticatedSession();
                    _connectionTaskCompletionSource.TrySetCanceled();
                }
                else if (previousTaskResult.IsFaulted)
                {
                    await _oauth2SessionManager.EndAuthenticatedSession();
                    // The inner task's AggregateException is set as is, so awaiting the outer task
                    // throws that AggregateException rather than the original exception.
                    _connectionTaskCompletionSource.TrySetException(previousTaskResult.Exception);
                }
                else
                {
                    if (previousTaskResult.Result != ConnectionResult.SUCCEED)
                    {
                        await _oauth2SessionManager.EndAuthenticatedSession();
                    }

                    // Saved after any returned result; for a result other than SUCCEED this runs
                    // after the session has been ended.
                    _oauth2SessionManager.SaveCurrentSession();
                    _connectionTaskCompletionSource.TrySetResult(previousTaskResult.Result);
                }
            }
            catch (Exception ex)
            {
                // A failure while ending or saving the session still completes the outer task; the
                // TrySet calls have no effect on a source that is already completed.
                if (ex is TaskCanceledException)
                {
                    _connectionTaskCompletionSource.TrySetCanceled();
                }
                else
                {
                    _connectionTaskCompletionSource.TrySetException(ex);
                }
            }
        }
    }
}
