/*
 * Turns Device.BeginInvokeOnMainThread into awaitable tasks. The work is queued to the main
 * thread, and the returned task completes when it finishes or faults with its exception.
 */
using System;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace prinevio.Sources.Utils
{
    public static class DeviceEx
    {
        public static Task BeginInvokeOnMainThreadAsync(Func<Task> work)
        {
            var tcs = new TaskCompletionSource<object>();
            // The work is awaited inside the queued delegate, so the task completes only after the
            // asynchronous work ends, not when it first yields.
            Device.BeginInvokeOnMainThread(async () =>
            {
                try
                {
                    await work();
                    tcs.TrySetResult(null);
                } catch(Exception e)
                {
                    tcs.TrySetException(e);
                }
            });

            return tcs.Task;
        }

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
                catch (Exception e)
                {
                    tcs.TrySetException(e);
                }
            });

            return tcs.Task;
        }
    }
}
