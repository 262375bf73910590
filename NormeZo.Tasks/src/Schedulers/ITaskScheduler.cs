/*
 * Queues async jobs with their token sources, cancels them all, and reports when running starts or
 * stops.
 */
using System;
using System.Threading;
using System.Threading.Tasks;

namespace NormeZo.Tasks.Schedulers
{
    public interface ITaskScheduler
    {
        event Action<bool> OnRunningStateChanged;
        void QueueTask(Func<Task> task, CancellationTokenSource tokenSource);
        void CancelAllTasks();
    }
}
