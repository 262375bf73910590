/*
 * Runs each delegate on the thread pool through Task.Run and returns the task it creates, so the
 * caller never blocks and any exception is stored in that task instead of being thrown at the
 * call. The async overloads rely on Task.Run unwrapping, so the returned task completes when the
 * delegate's own task does.
 */
using System;
using System.Threading;
using System.Threading.Tasks;

namespace NormeZo.Tasks.Executors
{
    public class DefaultTaskExecutor : ITaskExecutor
    {
        #region Constructors

        public DefaultTaskExecutor() { }

        #endregion

        #region ITaskExecutor Implementation

        /// <summary>
        /// The token is checked only before the function starts; once it is running, cancelling has
        /// no effect unless the function watches the token itself.
        /// </summary>
        public Task<TResult> Execute<TResult>(Func<Task<TResult>> function, CancellationToken cancellationToken)
        {
            return Task.Run(function, cancellationToken);
        }

        public Task<TResult> Execute<TResult>(Func<Task<TResult>> function)
        {
            return Task.Run(function);
        }

        public Task<TResult> Execute<TResult>(Func<TResult> function, CancellationToken cancellationToken)
        {
            return Task.Run(function, cancellationToken);
        }

        public Task<TResult> Execute<TResult>(Func<TResult> function)
        {
            return Task.Run(function);
        }

        public Task Execute(Func<Task> function, CancellationToken cancellationToken)
        {
            return Task.Run(function, cancellationToken);
        }

        public Task Execute(Func<Task> function)
        {
            return Task.Run(function);
        }

        public Task Execute(Action action, CancellationToken cancellationToken)
        {
            return Task.Run(action, cancellationToken);
        }

        public Task Execute(Action action)
        {
            return Task.Run(action);
        }
        #endregion
    }
}
