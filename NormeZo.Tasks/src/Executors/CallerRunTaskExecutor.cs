using System;
using System.Threading;
using System.Threading.Tasks;
using System.Diagnostics.CodeAnalysis;

namespace NormeZo.Tasks.Executors
{
    /// <summary>
    /// Invokes every delegate on the calling thread, so a synchronous one's exceptions surface at
    /// the call; an async function's own task is returned, so its completion and faults reach the caller.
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
            // The function's own task is returned, so the caller awaits its real completion
            // and observes its faults.
            return function();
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
            return function();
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
