using System;
using System.Threading.Tasks;

namespace NormeZo.CrossDevice.Threading
{
    /// <summary>
    /// Runs code on the UI thread; see MainThread for each call.
    /// </summary>
    public interface IMainThreadService
    {
        long Id { get; }

        void Invoke(Action action);

        void Invoke(Func<Task> action);

        Task InvokeAsync(Action action);

        Task InvokeAsync(Func<Task> action);

        Task<T> InvokeAsync<T>(Func<Task<T>> action);

        void Enqueue(Action action);

        void Enqueue(Func<Task> action);
    }
}
