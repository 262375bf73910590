/*
 * Declares helpers that wrap connection work in tasks producing a ConnectionResult.
 */
using System;
using System.Threading.Tasks;
using SeldeTo.Connect.Services;

namespace prinevio.Sources.Services.LoginValteren.Tasks.Utils
{
    public interface IConnectionTaskCompletionSource 
    {
        Task<ConnectionResult> RunOnce(Action action);

        /// <summary>
        /// Pairs an earlier connection task with a follow-up action that itself returns a
        /// connection task.
        /// </summary>
        Task SetResultActionOnPreviousTaskSuccess(Task<ConnectionResult> previousTask, Func<Task<ConnectionResult>> action);
    }
}
