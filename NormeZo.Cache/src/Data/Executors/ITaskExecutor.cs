using System;

namespace NormeZo.Cache.Data.Executors
{
    /// <summary>
    /// Runs actions for the data layer; Execute tells whether the action was run or accepted, and
    /// Cancel drops what is still pending.
    /// </summary>
    public interface ITaskExecutor
    {
        bool Execute(Action action);

        void Cancel();
    }
}
