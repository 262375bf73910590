using System;
using System.Threading;
using System.Threading.Tasks;

namespace NormeZo.Tasks.Executors
{
    /// <summary>
    /// An extension of the <see cref="ITimeConstrainedTaskExecutor"/> class that will run the task directly
    /// on the caller thread, no delay will be added nor any kind of extra time.
    /// </summary>
    public class CallerRunTimeConstrainedTaskExecutor : ITimeConstrainedTaskExecutor
    {
        /// <summary>
        /// Executes the specified action as described in <see cref="ITimeConstrainedTaskExecutor.Execute(Action, int, CancellationToken)"/>.
        /// The <paramref name="minDuration"/> param is being ignored in this implementation.
        /// </summary>
        public Task Execute(Action action, int minDuration, CancellationToken cancellationToken = default(CancellationToken))
        {
            // The action runs synchronously on the calling thread, so any exception it throws
            // escapes from this call directly instead of being carried by the returned task.
            action();

            // The returned task is already completed; its value carries no meaning and only gives
            // the method a finished Task.
            return Task.FromResult(true);
        }

        /// <summary>
        /// Executes the specified action as described in <see cref="ITimeConstrainedTaskExecutor.Execute(Action, Func{int}, CancellationToken)"/>.
        /// The <paramref name="minDuration"/> param is being ignored in this implementation.
        /// </summary>
        public Task Execute(Action action, Func<int> minDuration, CancellationToken cancellationToken = default(CancellationToken))
        {
            action();

            return Task.FromResult(true);
        }

        /// <summary>
        /// Executes the specified task as described in <see cref="ITimeConstrainedTaskExecutor.Execute(Func{Task}, int, CancellationToken)"/>.
        /// The <paramref name="minDuration"/> param is being ignored in this implementation.
        /// </summary>
        public async Task Execute(Func<Task> function, int minDuration, CancellationToken cancellationToken = default(CancellationToken))
        {
            // Exceptions from the awaited task surface through the returned task, and the
            // cancellation token is never observed here.
            try
            {
                await function();
            }
            catch (Exception ex)
            {
                // Rethrowing with "throw ex" resets the exception's stack trace to this point, so
                // the original throw site is lost in the trace.
                throw ex;
            }
        }

        /// <summary>
        /// Executes the specified task as described in <see cref="ITimeConstrainedTaskExecutor.Execute(Func{Task}, Func{int}, CancellationToken)"/>.
        /// The <paramref name="minDuration"/> param is being ignored in this implementation.
        /// </summary>
        public async Task Execute(Func<Task> function, Func<int> minDuration, CancellationToken cancellationToken = default(CancellationToken))
        {
            try
            {
                await function();
            }
            catch (Exception ex)
            {
                // Rethrowing with "throw ex" resets the exception's stack trace to this point, so
                // the original throw site is lost in the trace.
                throw ex;
            }
        }

        /// <summary>
        /// Executes the specified task as described in <see cref="ITimeConstrainedTaskExecutor.Execute{TResult}(Func{TResult}, int, CancellationToken)"/>.
        /// The <paramref name="minDuration"/> param is being ignored in this implementation.
        /// </summary>
        public Task<TResult> Execute<TResult>(Func<TResult> function, int minDuration, CancellationToken cancellationToken = default(CancellationToken))
        {
            // The function runs on the caller before the task exists, so its exceptions are thrown
            // from this call rather than stored in a faulted task.
            return Task.FromResult(function());
        }

        /// <summary>
        /// Executes the specified task as described in <see cref="ITimeConstrainedTaskExecutor.Execute{TResult}(Func{TResult}, Func{TResult, int}, CancellationToken)"/>.
        /// The <paramref name="minDuration"/> param is being ignored in this implementation.
        /// </summary>
        public Task<TResult> Execute<TResult>(Func<TResult> function, Func<TResult, int> minDuration, CancellationToken cancellationToken = default(CancellationToken))
        {
            return Task.FromResult(function());
        }

        /// <summary>
        /// Executes the specified task function as described in <see cref="ITimeConstrainedTaskExecutor.Execute{TResult}(Func{Task{TResult}}, int, CancellationToken)"/>.
        /// The <paramref name="minDuration"/> param is being ignored in this implementation.
        /// </summary>
        public Task<TResult> Execute<TResult>(Func<Task<TResult>> function, int minDuration, CancellationToken cancellationToken = default(CancellationToken))
        {
            // The caller's own task is handed back as is, so its completion, faults and
            // cancellation pass straight through.
            return function();
        }

        /// <summary>
        /// Executes the specified task function as described in <see cref="ITimeConstrainedTaskExecutor.Execute{TResult}(Func{Task{TResult}}, Func{TResult, int}, CancellationToken)"/>.
        /// The <paramref name="minDuration"/> param is being ignored in this implementation.
        /// </summary>
        public Task<TResult> Execute<TResult>(Func<Task<TResult>> function, Func<TResult, int> minDuration, CancellationToken cancellationToken = default(CancellationToken))
        {
            return function();
        }

        /// <summary>
        /// See <see cref="ITimeConstrainedTaskExecutor.Execute(Action, int, int, CancellationToken)"/>
        /// The delays between action, won't have any effect in this implementation.
        /// </summary>
        public Task Execute(Action action, int addedDelayBeforeAction, int addedDelayPostAction, CancellationToken cancellationToken = default(CancellationToken))
        {
            // Both delays are ignored and the action runs synchronously; the token is never
            // checked, so cancelling it has no effect on this executor.
            action();

            return Task.FromResult(true);
        }

        /// <summary>
        /// See <see cref="ITimeConstrainedTaskExecutor.Execute(Action, Func{int},  Func{int}, CancellationToken)"/>
        /// The delays between action, won't have any effect in this implementation.
        /// </summary>
        public Task Execute(Action action, Func<int> delayBeforeAction, Func<int> delayPostAction, CancellationToken cancellationToken = default(CancellationToken))
        {
            action();

            return Task.FromResult(true);
        }

        /// <summary>
        /// See <see cref="ITimeConstrainedTaskExecutor.Execute(Func{Task}, int, int, CancellationToken)"/>.
        /// The delays between task, won't have any effect in this implementation.
        /// </summary>
        public async Task Execute(Func<Task> function, int delayBeforeAction, int delayPostAction, CancellationToken cancellationToken = default(CancellationToken))
        {
            try
            {
                // This await is needed so that exceptions from the caller's task are observed and
                // rethrown by this method.
                await function();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// See <see cref="ITimeConstrainedTaskExecutor.Execute(Func{Task}, Func{int}, Func{int}, CancellationToken)"/>.
        /// The delays between task, won't have any effect in this implementation.
        /// </summary>
        public async Task Execute(Func<Task> function, Func<int> delayBeforeAction, Func<int> delayPostAction, CancellationToken cancellationToken = default(CancellationToken))
        {
            try
            {
                await function();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// See <see cref="ITimeConstrainedTaskExecutor.Execute{TResult}(Func{TResult}, int, int, CancellationToken)"/>.
        /// The delays between task executions, won't have any effect in this implementation.
        /// </summary>
        public Task<TResult> Execute<TResult>(Func<TResult> function, int delayBeforeAction, int delayPostAction, CancellationToken cancellationToken = default(CancellationToken))
        {
            // As with the min-duration overloads, the delay functions are never invoked, so any
            // side effects they have never happen here.
            return Task.FromResult(function());
        }

        /// <summary>
        /// See <see cref="ITimeConstrainedTaskExecutor.Execute{TResult}(Func{TResult}, Func{int}, Func{TResult, int}, CancellationToken)"/>.
        /// The delays between task executions, won't have any effect in this implementation.
        /// </summary>
        public Task<TResult> Execute<TResult>(Func<TResult> function, Func<int> delayBeforeAction, Func<TResult, int> delayPostAction, CancellationToken cancellationToken = default(CancellationToken))
        {
            return Task.FromResult(function());
        }

        /// <summary>
        /// See <see cref="ITimeConstrainedTaskExecutor.Execute{TResult}(Func{Task{TResult}}, int, int, CancellationToken)"/>.
        /// The delays between task executions, won't have any effect in this implementation.
        /// </summary>
        public Task<TResult> Execute<TResult>(Func<Task<TResult>> function, int delayBeforeAction, int delayPostAction, CancellationToken cancellationToken = default(CancellationToken))
        {
            return function();
        }

        /// <summary>
        /// See <see cref="ITimeConstrainedTaskExecutor.Execute{TResult}(Func{Task{TResult}}, Func{int}, Func{TResult, int}, CancellationToken)"/>.
        /// The delays between task executions, won't have any effect in this implementation.
        /// </summary>
        public Task<TResult> Execute<TResult>(Func<Task<TResult>> function, Func<int> delayBeforeAction, Func<TResult, int> delayPostAction, CancellationToken cancellationToken = default(CancellationToken))
        {
            return function();
        }
    }
}
