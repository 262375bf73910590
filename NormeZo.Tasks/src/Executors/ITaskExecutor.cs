/*
 * Declares one way to run work in eight overloads: sync or async delegates, with or without a
 * result, each with or without a cancellation token, all returning a task the caller can await.
 */
using System;
using System.Threading;
using System.Threading.Tasks;

namespace NormeZo.Tasks.Executors
{
    public interface ITaskExecutor
    {
        Task<TResult> Execute<TResult>(Func<Task<TResult>> function, CancellationToken cancellationToken);
        Task<TResult> Execute<TResult>(Func<Task<TResult>> function);
        Task<TResult> Execute<TResult>(Func<TResult> function, CancellationToken cancellationToken);
        Task<TResult> Execute<TResult>(Func<TResult> function);
        Task Execute(Func<Task> function, CancellationToken cancellationToken);
        Task Execute(Func<Task> function);
        Task Execute(Action action, CancellationToken cancellationToken);
        Task Execute(Action action);
    }
}
