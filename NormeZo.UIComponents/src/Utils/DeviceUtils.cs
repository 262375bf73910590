/*
 * Wraps Device.BeginInvokeOnMainThread in fire-and-forget and awaitable forms. The awaitable forms
 * pass the queued work's outcome to a TaskCompletionSource, so the returned task completes, faults
 * or cancels only once the work has ended on the main thread.
 */
using System;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace NormeZo.UIComponents.Utils
{
    internal static class DeviceUtils
    {
        public static void BeginInvokeOnMainThread(Action action)
        {
            Device.BeginInvokeOnMainThread(action);
        }

        public static void BeginInvokeOnMainThread(Func<Task> action)
        {
            // The task returned by action is discarded, so its completion and any exception are
            // not seen by the caller.
            Device.BeginInvokeOnMainThread(() => action());
        }

        /// <summary>
        /// The task completes only after the action has run on the main thread; if the action
        /// throws, the task is faulted with that exception.
        /// </summary>
        public static Task BeginInvokeOnMainThreadAsync(Action action)
        {
            var tcs = new TaskCompletionSource<object>();

            Device.BeginInvokeOnMainThread(() =>
            {
                try
                {
                    action();
                    tcs.TrySetResult(null);
                }
                catch (Exception exception)
                {
                    tcs.TrySetException(exception);
                }
            });

            return tcs.Task;
        }

        public static Task BeginInvokeOnMainThreadAsync(Func<Task> action)
        {
            var tcs = new TaskCompletionSource<object>();

            // The async lambda runs without an awaiting caller, so every outcome is captured into
            // tcs for the returned task to report.
            Device.BeginInvokeOnMainThread(async () =>
            {
                try
                {
                    await action();
                    tcs.TrySetResult(null);
                }
                catch (TaskCanceledException)
                {
                    // A TaskCanceledException yields a canceled task rather than a faulted one.
                    // Other exceptions fault the task.
                    tcs.TrySetCanceled();
                }
                catch (Exception exception)
                {
                    tcs.TrySetException(exception);
                }
            });

            return tcs.Task;
        }
    }
}
