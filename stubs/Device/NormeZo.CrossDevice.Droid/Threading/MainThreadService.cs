// Stand-in phone class for NormeZo.CrossDevice.Droid's Android MainThreadService (Threading/MainThreadService.cs): the same
// class, name and namespace. Android posts to the main looper; the stand-in phone's UI thread loop is
// reached through Xamarin.Forms' Device (Device.PlatformServices set by the phone).
using System;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace NormeZo.CrossDevice.Threading
{
    public class MainThreadService : IMainThreadService
    {
        public long Id => Device.IsInvokeRequired
            ? Device.InvokeOnMainThreadAsync(() => (long)Environment.CurrentManagedThreadId).GetAwaiter().GetResult()
            : Environment.CurrentManagedThreadId;

        public void Invoke(Action action)
        {
            InvokeOnMainThread(action);
        }

        public void Invoke(Func<Task> action)
        {
            InvokeOnMainThread(() => action());
        }

        /// <summary>
        /// If the action throws on the main thread, the task is never completed.
        /// </summary>
        public Task InvokeAsync(Action action)
        {
            var tcs = new TaskCompletionSource<object>();
            InvokeOnMainThread(() =>
            {
                action();
                tcs.TrySetResult(null);
            });
            return tcs.Task;
        }

        public Task InvokeAsync(Func<Task> action)
        {
            var tcs = new TaskCompletionSource<object>();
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
                    tcs.TrySetResult(await action());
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

        /// <summary>
        /// Always queued, even from the main thread.
        /// </summary>
        public void Enqueue(Action action) => Device.BeginInvokeOnMainThread(action);

        public void Enqueue(Func<Task> action) => Device.BeginInvokeOnMainThread(() => action());

        /// <summary>
        /// Runs inline on the main thread, else is posted to it.
        /// </summary>
        void InvokeOnMainThread(Action action)
        {
            if (Device.IsInvokeRequired)
                Device.BeginInvokeOnMainThread(action);
            else
                action();
        }
    }
}
