/*
 * Runs one connection attempt at a time around a shared TaskCompletionSource. RunOnce creates a
 * new source and starts the action only when no attempt is pending; otherwise it returns the
 * pending task. SetResultActionOnPreviousTaskSuccess then completes that source from the previous
 * step's outcome or from a follow-up action. RunOnce must run first, because the completing method
 * uses TaskCompletionSource without a null check.
 */
using System;
using System.Threading.Tasks;
using SeldeTo.Connect;
using SeldeTo.Connect.Services;
using prinevio.Sources.Model.Session;
using NormeZo.Dialogs;

namespace prinevio.Sources.Services.LoginValteren.Tasks.Utils
{
    public class ConnectionTaskCompletionSource : IConnectionTaskCompletionSource
    {
        readonly IDialogManager _dialogManager;

        public TaskCompletionSource<ConnectionResult> TaskCompletionSource { get; private set; }

        readonly object _lock = new object();

        public ConnectionTaskCompletionSource(IDialogManager dialogManager)
        {
            _dialogManager = dialogManager;
        }

        public Task<ConnectionResult> RunOnce(Action action)
        {
            // Fast path without the lock; the same check is repeated under the lock so two callers
            // cannot both create a source.
            if (TaskCompletionSource != null
               && !TaskCompletionSource.Task.IsCompleted)
            {
                return TaskCompletionSource.Task;
            }

            lock (_lock)
            {
                if (TaskCompletionSource != null &&
                    !TaskCompletionSource.Task.IsCompleted)
                {
                    return TaskCompletionSource.Task;
                }

                TaskCompletionSource = new TaskCompletionSource<ConnectionResult>();
            }

            // The action runs outside the lock, after the new source is set, so its continuation
            // completes that source.
            action.Invoke();
            return TaskCompletionSource.Task;
        }

        public async Task SetResultActionOnPreviousTaskSuccess(Task<ConnectionResult> previousTask, Func<Task<ConnectionResult>> action)
        {
            // A null previous task skips these checks and runs the action directly.
            if (previousTask != null)
            {
                if (previousTask.IsCanceled)
                {
                    TaskCompletionSource.TrySetCanceled();
                    return;
                }

                if (previousTask.IsFaulted)
                {
                    TaskCompletionSource.TrySetException(previousTask.Exception);
                    return;
                }

                // Non-success results are forwarded unchanged, and the action is not run.
                if (previousTask.Result != ConnectionResult.SUCCEED)
                {
                    TaskCompletionSource.TrySetResult(previousTask.Result);
                    return;
                }
            }

            try
            {
                // TrySet methods leave a source that is already completed as it is, instead of
                // throwing.
                TaskCompletionSource.TrySetResult(await action.Invoke());
            }
            catch (Exception ex)
            {
                if(ex is TaskCanceledException)
                {
                    TaskCompletionSource.TrySetCanceled();
                } else
                {
                    // UserRefreshFailedException faults the task without a dialog; any other error
                    // shows the generic authentication popup first.
                    if(!(ex is UserRefreshFailedException))
                    {
                        await _dialogManager.ShowMessageAsync(Res.AppResources.ValterenAuthenticationErrorPopupMessage,
                                          Res.AppResources.ValterenErrorPopupTitle,
                                          Res.AppResources.ValterenErrorPopupPositiveButton);
                    }
                    TaskCompletionSource.TrySetException(ex);
                }
            }
        }
    }
}
