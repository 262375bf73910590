using System;
using System.Threading;
using System.Threading.Tasks;

namespace NormeZo.Tasks.Executors
{
    /// <summary>
    /// Allows to execute task with time contrains.
    /// </summary>
    public interface ITimeConstrainedTaskExecutor
    {
        /// <summary>
        /// Executes a blocking open and await until the action is done or the local cancellation token is cancelled.
        /// An <see cref="OperationCanceledException"/> will be thrown in the task if canceled.
        /// Once the execution is under the minimum time, it will add additional delay.
        /// </summary>
        Task Execute(Action action, int minDuration, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// Executes a blocking open and await until the action is done or the local cancellation token is cancelled.
        /// An <see cref="OperationCanceledException"/> will be thrown in the task if canceled.
        /// Once the execution is under the minimum time, it will add additional delay.
        /// </summary>
        Task Execute(Action action, Func<int> minDuration, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// Executes the function task and await until this task is done or the local cancellation token is cancelled.
        /// An <see cref="OperationCanceledException"/> will be thrown in the task if canceled.
        /// Once the execution is under the minimum time, it will add additional delay.
        /// </summary>
        /// <returns>The task.</returns>
        /// <param name="function">Function.</param>
        /// <param name="minDuration">The minimum time the action can execute.</param>
        /// <param name="cancellationToken">Local cancellation token.</param>
        Task Execute(Func<Task> function, int minDuration, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// Executes the function task and await until this task is done or the local cancellation token is cancelled.
        /// An <see cref="OperationCanceledException"/> will be thrown in the task if canceled.
        /// Once the execution is under the minimum time, it will add additional delay.
        /// </summary>
        /// <returns>The task.</returns>
        /// <param name="function">Function.</param>
        /// <param name="minDuration">The minimum time the action can execute.</param>
        /// <param name="cancellationToken">Local cancellation token.</param>
        Task Execute(Func<Task> function, Func<int> minDuration, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// Executes the argument function and await until the function is done or the local cancellation token is cancelled.
        /// An <see cref="OperationCanceledException"/> will be thrown in the task if canceled.
        /// Once the execution is under the minimum time, it will add additional delay.
        /// The opened task will be of the expected type.
        /// </summary>
        /// <returns>The task.</returns>
        /// <param name="function">Function.</param>
        /// <param name="minDuration">The minimum time the action can execute.</param>
        /// <param name="cancellationToken">Local cancellation token.</param>
        /// <typeparam name="TResult">The result type parameter.</typeparam>
        Task<TResult> Execute<TResult>(Func<TResult> function, int minDuration, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// Executes the argument function and await until the function is done or the local cancellation token is cancelled.
        /// An <see cref="OperationCanceledException"/> will be thrown in the task if canceled.
        /// Once the execution is under the minimum time, it will add additional delay.
        /// The opened task will be of the expected type.
        /// </summary>
        /// <returns>The task.</returns>
        /// <param name="function">Function.</param>
        /// <param name="minDuration">The minimum time the action can execute.</param>
        /// <param name="cancellationToken">Local cancellation token.</param>
        /// <typeparam name="TResult">The result type parameter.</typeparam>
        Task<TResult> Execute<TResult>(Func<TResult> function, Func<TResult, int> minDuration, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// Executes the argument task function and await until the function task is done or the local cancellation token is cancelled.
        /// An <see cref="OperationCanceledException"/> will be thrown in the task if canceled.
        /// Once the execution is under the minimum time, it will add additional delay.
        /// The opened task will be of the expected type.
        /// </summary>
        /// <returns>The task.</returns>
        /// <param name="function">Function.</param>
        /// <param name="minDuration">The minimum time the action can execute.</param>
        /// <param name="cancellationToken">Local cancellation token.</param>
        /// <typeparam name="TResult">The result type parameter.</typeparam>
        Task<TResult> Execute<TResult>(Func<Task<TResult>> function, int minDuration, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// Executes the argument task function and await until the function task is done or the local cancellation token is cancelled.
        /// An <see cref="OperationCanceledException"/> will be thrown in the task if canceled.
        /// Once the execution is under the minimum time, it will add additional delay.
        /// The opened task will be of the expected type.
        /// </summary>
        /// <returns>The task.</returns>
        /// <param name="function">Function.</param>
        /// <param name="minDuration">The minimum time the action can execute.</param>
        /// <param name="cancellationToken">Local cancellation token.</param>
        /// <typeparam name="TResult">The result type parameter.</typeparam>
        Task<TResult> Execute<TResult>(Func<Task<TResult>> function, Func<TResult, int> minDuration, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// Executes a blocking open and await until the action is done or the local cancellation token is cancelled.
        /// An <see cref="OperationCanceledException"/> will be thrown in the task if canceled.
        /// A delay will be added before starting the action. A delay will also be added once the action has finished (before returning).
        /// </summary>
        /// <returns>The task.</returns>
        /// <param name="action">Action.</param>
        /// <param name="delayBeforeAction">Delay before starting the action.</param>
        /// <param name="delayPostAction">Delay after finishing the action.</param>
        /// <param name="cancellationToken">Global and local actions cancellation token.</param>
        Task Execute(Action action, int delayBeforeAction, int delayPostAction, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// Executes a blocking open and await until the action is done or the local cancellation token is cancelled.
        /// An <see cref="OperationCanceledException"/> will be thrown in the task if canceled.
        /// A delay will be added before starting the action. A delay will also be added once the action has finished (before returning).
        /// </summary>
        /// <returns>The task.</returns>
        /// <param name="action">Action.</param>
        /// <param name="delayBeforeAction">Delay before starting the action.</param>
        /// <param name="delayPostAction">Delay after finishing the action.</param>
        /// <param name="cancellationToken">Global and local actions cancellation token.</param>
        Task Execute(Action action, Func<int> delayBeforeAction, Func<int> delayPostAction, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// Executes the function task and await until this task is done or the local cancellation token is cancelled.
        /// An <see cref="OperationCanceledException"/> will be thrown in the task if canceled.
        /// A delay will be added before starting the action. A delay will also be added once the action has finished (before returning).
        /// </summary>
        /// <returns>The task.</returns>
        /// <param name="function">Function.</param>
        /// <param name="delayBeforeAction">Delay before starting the action.</param>
        /// <param name="delayPostAction">Delay after finishing the action.</param>
        /// <param name="cancellationToken">Global and local actions cancellation token.</param>
        Task Execute(Func<Task> function, int delayBeforeAction, int delayPostAction, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// Executes the function task and await until this task is done or the local cancellation token is cancelled.
        /// An <see cref="OperationCanceledException"/> will be thrown in the task if canceled.
        /// A delay will be added before starting the action. A delay will also be added once the action has finished (before returning).
        /// </summary>
        /// <returns>The task.</returns>
        /// <param name="function">Function.</param>
        /// <param name="delayBeforeAction">Delay before starting the action.</param>
        /// <param name="delayPostAction">Delay after finishing the action.</param>
        /// <param name="cancellationToken">Global and local actions cancellation token.</param>
        Task Execute(Func<Task> function, Func<int> delayBeforeAction, Func<int> delayPostAction, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// Executes the argument function and await until the function is done or the local cancellation token is cancelled.
        /// An <see cref="OperationCanceledException"/> will be thrown in the task if canceled.
        /// A delay will be added before starting the action. A delay will also be added once the action has finished (before returning).
        /// The opened task will be of the expected type <typeparamref name="TResult"/>.
        /// </summary>
        /// <returns>The task of the expected type.</returns>
        /// <param name="function">Function.</param>
        /// <param name="delayBeforeAction">Delay before starting the action.</param>
        /// <param name="delayPostAction">Delay after finishing the action.</param>
        /// <param name="cancellationToken">Global and local actions cancellation token.</param>
        /// <typeparam name="TResult">The result type parameter.</typeparam>
        Task<TResult> Execute<TResult>(Func<TResult> function, int delayBeforeAction, int delayPostAction, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// Executes the argument function and await until the function is done or the local cancellation token is cancelled.
        /// An <see cref="OperationCanceledException"/> will be thrown in the task if canceled.
        /// A delay will be added before starting the action. A delay will also be added once the action has finished (before returning).
        /// The opened task will be of the expected type <typeparamref name="TResult"/>.
        /// </summary>
        /// <returns>The task of the expected type.</returns>
        /// <param name="function">Function.</param>
        /// <param name="delayBeforeAction">Delay before starting the action.</param>
        /// <param name="delayPostAction">Delay after finishing the action.</param>
        /// <param name="cancellationToken">Global and local actions cancellation token.</param>
        /// <typeparam name="TResult">The result type parameter.</typeparam>
        Task<TResult> Execute<TResult>(Func<TResult> function, Func<int> delayBeforeAction, Func<TResult, int> delayPostAction, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// Executes the argument task function and await until the function task is done or the local cancellation token is cancelled.
        /// An <see cref="OperationCanceledException"/> will be thrown in the task if canceled.
        /// A delay will be added before starting the action. A delay will also be added once the action has finished (before returning).
        /// The opened task will be of the expected type <typeparamref name="TResult"/>.
        /// </summary>
        /// <returns>The task of the expected type.</returns>
        /// <param name="function">Function.</param>
        /// <param name="delayBeforeAction">Delay before starting the action.</param>
        /// <param name="delayPostAction">Delay after finishing the action.</param>
        /// <param name="cancellationToken">Global and local actions cancellation token.</param>
        /// <typeparam name="TResult">The result type parameter.</typeparam>
        Task<TResult> Execute<TResult>(Func<Task<TResult>> function, int delayBeforeAction, int delayPostAction, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// Executes the argument task function and await until the function task is done or the local cancellation token is cancelled.
        /// An <see cref="OperationCanceledException"/> will be thrown in the task if canceled.
        /// A delay will be added before starting the action. A delay will also be added once the action has finished (before returning).
        /// The opened task will be of the expected type <typeparamref name="TResult"/>.
        /// </summary>
        /// <returns>The task of the expected type.</returns>
        /// <param name="function">Function.</param>
        /// <param name="delayBeforeAction">Delay before starting the action.</param>
        /// <param name="delayPostAction">Delay after finishing the action.</param>
        /// <param name="cancellationToken">Global and local actions cancellation token.</param>
        /// <typeparam name="TResult">The result type parameter.</typeparam>
        Task<TResult> Execute<TResult>(Func<Task<TResult>> function, Func<int> delayBeforeAction, Func<TResult, int> delayPostAction, CancellationToken cancellationToken = default(CancellationToken));
    }
}
