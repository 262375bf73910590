using System;
using System.Threading;
using System.Threading.Tasks;
using System.Diagnostics.CodeAnalysis;

namespace NormeZo.Tasks.Executors
{
    /// <summary>
    /// Runs every delegate synchronously on the calling thread before returning, so exceptions
    /// surface at the call rather than in the returned task.
    /// </summary>
    [SuppressMessage("ReSharper", "UnusedVariable")]
    public class CallerRunTaskExecutor : ITaskExecutor
    {
        #region Constructors

        public CallerRunTaskExecutor() { }

        #endregion

        #region ITaskExecutor Implementation

        public Task Execute(Action action)
        {
            action();
            return Task.FromResult(true);
        }

        public Task Execute(Func<Task> function)
        {
            // The returned task is discarded, so the result completes at once even if the function
            // is still running asynchronously, and its faults are not observed.
            function();
            return Task.FromResult(true);
        }

        /// <summary>
        /// The token is ignored; the action always runs.
        /// </summary>
        public Task Execute(Action action, CancellationToken cancellationToken)
        {
            action();
            return Task.FromResult(true);
        }

        public Task Execute(Func<Task> function, CancellationToken cancellationToken)
        {
            function();
            return Task.FromResult(true);
        }

        public Task<TResult> Execute<TResult>(Func<TResult> function)
        {
            return Task.FromResult(function());
        }

        public Task<TResult> Execute<TResult>(Func<Task<TResult>> function)
        {
            // The function's own task is returned, so the caller awaits its real completion.
            return function();
        }

        public Task<TResult> Execute<TResult>(Func<TResult> function, CancellationToken cancellationToken)
        {
            return Task.FromResult(function());
        }

        public Task<TResult> Execute<TResult>(Func<Task<TResult>> function, CancellationToken cancellationToken)
        {
            return function();
        }
        #endregion
    }
}
