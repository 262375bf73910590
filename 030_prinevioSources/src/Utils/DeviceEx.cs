using System;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace prinevio.Sources.Utils
{
    public static class DeviceEx
    {
        /// <summary>
        /// Runs the work on the UI thread and returns a task that ends when that work ends,
        /// including its exceptions.
        /// </summary>
        public static Task BeginInvokeOnMainThreadAsync(Func<Task> a)
        {
            var tcs = new TaskCompletionSource<object>();
            Device.BeginInvokeOnMainThread(async () =>
            {
                try
                {
                    await a();
                    // TrySet is used because the continuation runs on the UI thread after the
                    // caller has already received the task.
                    tcs.TrySetResult(null);
                } catch(Exception e)
                {
                    tcs.TrySetException(e);
                }
            });

            return tcs.Task;
        }

        /// <summary>
        /// Same as the async overload, for synchronous work.
        /// </summary>
        public static Task BeginInvokeOnMainThreadAsync(Action a)
        {
            var tcs = new TaskCompletionSource<object>();
            Device.BeginInvokeOnMainThread(() =>
            {
                try
                {
                    a();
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
