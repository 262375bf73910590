/*
 * Completed-task shortcuts, plus a helper that queues work on the default executor, which then
 * hands it to the main thread.
 */
using NormeZo.CrossDevice;
using NormeZo.Tasks.Executors;
using System;
using System.Threading.Tasks;

namespace prinevio.Sources.Utils
{
    public static class TaskEx
    {
        public static Task Nop => Task.FromResult(0);
        public static Task Done => Task.FromResult(0);

        public static void RunBackroundTaskOnMainThread(Func<Task> func)
        {
            TaskExecutors.Current.Default.Execute(async () =>
            {
                await MainThread.InvokeAsync(func);
            });
        }
    }
}
