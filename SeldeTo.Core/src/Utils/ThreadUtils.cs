namespace SeldeTo.Core.Utils
{
    using System;
    using System.Threading.Tasks;
    using NormeZo.CrossDevice;
    using NormeZo.LoggerFacade;

    /// <summary>
    /// Utility extensions class about thread management
    /// </summary>
    public static class ThreadUtils
    {
        private static readonly ILogger Logger = Log.ForContext(typeof(ThreadUtils));

        #region Public static methods

        /// <summary>
        /// Ask the main thread to execute the specified action asynchronously.
        /// </summary>
        /// <param name="action">The action to execute on the main thread.</param>
        /// <param name="exceptionHandler">Exception Handler.</param>
        public static void EnqueueOnMainThread(Action action, Action<Exception> exceptionHandler = null)
        {
            // The action runs later on the main thread, so exceptions cannot reach the caller;
            // they go to the handler, or are logged when none is given.
            MainThread.Enqueue(() =>
            {
                try
                {
                    action();
                }
                catch (Exception e)
                {
                    if (exceptionHandler != null)
                    {
                        exceptionHandler(e);
                    }
                    else
                    {
                        // Logging keeps a failed action from escaping into the main-thread queue.
                        Logger.Error("Unhandled exception", e);
                    }
                }
            });
        }

        /// <summary>
        /// Ask the main thread to execute the specified action asynchronously.
        /// </summary>
        /// <param name="action">The action to execute on the main thread.</param>
        /// <param name="exceptionHandler">Exception Handler.</param>
        public static void EnqueueOnMainThread(Func<Task> action, Action<Exception> exceptionHandler = null)
        {
            // The async lambda is awaited inside the try, so faults from the awaited task are
            // caught here rather than lost in an unobserved task.
            MainThread.Enqueue(async () =>
            {
                try
                {
                    // A Func<Task> that returns null throws here and lands in the same catch as a
                    // fault from the task.
                    await action();
                }
                catch (Exception e)
                {
                    if (exceptionHandler != null)
                    {
                        exceptionHandler(e);
                    }
                    else
                    {
                        Logger.Error("Unhandled exception", e);
                    }
                }
            });
        }

        #endregion

    }
}
