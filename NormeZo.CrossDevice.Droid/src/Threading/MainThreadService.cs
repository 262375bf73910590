/*
 * Runs delegates on the Android main thread through a Handler bound to the main Looper. Every
 * Invoke and InvokeAsync overload goes through InvokeOnMainThread, which runs the delegate inline
 * when already on the main thread and posts it otherwise. The async overloads report completion
 * through a TaskCompletionSource, while Enqueue always posts, even from the main thread.
 */
using System;
using System.Threading.Tasks;

using Android.OS;

namespace NormeZo.CrossDevice.Threading
{
    public class MainThreadService : IMainThreadService
    {
        static readonly long MainThreadId = global::Android.OS.Looper.MainLooper.Thread.Id;
        global::Android.OS.Handler? _handler;

        public long Id => MainThreadId;

        public void Invoke(Action action)
        {
            InvokeOnMainThread(action);
        }

        public void Invoke(Func<Task> action)
        {
            // The returned task is not awaited, so its completion and exceptions are not observed
            // here.
            InvokeOnMainThread(() => action());
        }

        public Task InvokeAsync(Action action)
        {
            var tcs = new TaskCompletionSource<object?>();
            InvokeOnMainThread(() =>
            {
                action();
                tcs.TrySetResult(null);
            });
            return tcs.Task;
        }

        public Task InvokeAsync(Func<Task> action)
        {
            var tcs = new TaskCompletionSource<object?>();
            // The async lambda becomes an async void Action, so every outcome must be caught
            // inside it. A TaskCanceledException cancels the returned task, and any other
            // exception faults it.
            InvokeOnMainThread(async () =>
            {
                try
                {
                    await action();
                    tcs.TrySetResult(null);
                }
                catch (TaskCanceledException)
                {
                    tcs.TrySetCanceled();
                }
                catch (Exception ex)
                {
                    tcs.TrySetException(ex);
                }
            });
            return tcs.Task;
        }

        public Task<T> InvokeAsync<T>(Func<Task<T>> action)
        {
            var tcs = new TaskCompletionSource<T>();
            InvokeOnMainThread(async () =>
            {
                try
                {
                    var task = await action();
                    tcs.TrySetResult(task);
                }
                catch (TaskCanceledException)
                {
                    tcs.TrySetCanceled();
                }
                catch (Exception ex)
                {
                    tcs.TrySetException(ex);
                }
            });
            return tcs.Task;
        }

        public void Enqueue(Action action) => Handler.Post(action);

        public void Enqueue(Func<Task> action) => Handler.Post(() => action());

        Handler Handler
        {
            get
            {
                // Recreates the handler when it is missing or not tied to the main looper, so
                // every post targets the main thread.
                if (_handler == null || _handler.Looper != Android.OS.Looper.MainLooper)
                {
                    _handler = new Handler(Android.OS.Looper.MainLooper!);
                }

                return _handler!;
            }
        }

        /// <summary>
        /// From a background thread this returns before the action runs. On the main thread it
        /// finishes the action before returning.
        /// </summary>
        void InvokeOnMainThread(Action action)
        {
            // If we're already on the main thread, just call the action
            if (Looper.MyLooper() == Looper.MainLooper)
            {
                action();
            }
            else
            {
                Handler.Post(action);
            }
        }
    }
}
