/*
 * Runs each action at once on the calling thread and reports it accepted, so Cancel has nothing
 * queued to stop.
 */
using System;

namespace NormeZo.Cache.Data.Executors
{
    public class CallerRunTaskExecutor : ITaskExecutor
    {
        public CallerRunTaskExecutor()
        {
        }

        public bool Execute(Action action)
        {
            // Exceptions thrown by the action propagate to the caller before true is returned.
            action();
            return true;
        }

        public void Cancel()
        {
        }
    }
}
