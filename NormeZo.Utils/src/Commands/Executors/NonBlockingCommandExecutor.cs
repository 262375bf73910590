using System;
using System.Threading.Tasks;

namespace NormeZo.Utils.Commands.Executors
{
    /// <summary>
    /// Exposes execution of a DelegateCommand on a task, allowing other executions to occur simultaneously.
    /// </summary>
    public class NonBlockingCommandExecutor : ICommandExecutor
    {
        /// <summary>
        /// Executes a specified command, with a set of parameters and a handler to manage execution status changes.
        /// </summary>
        /// <param name="delegateCommand">Delegate command to execute.</param>
        /// <param name="parameters">Parameters for current execution of this delegate command.</param>
        /// <param name="executionHandler">Handler for managing execution state.</param>
        public void Execute(Func<object,Task> delegateCommand, object parameters, Action<bool> executionHandler)
        {
            // This is an async void lambda, so Execute returns at the first await; an exception
            // from the work cannot be caught by the caller.
            new Action(async () =>
                {
                    // This runs synchronously on the caller's thread before the first await, so
                    // the disabled state is visible right away.
                    executionHandler(true);

                    try
                    {
                        await delegateCommand(parameters);
                    }
                    finally
                    {
                        // Placed in finally so the command becomes enabled again even when the
                        // work fails.
                        executionHandler(false);
                    }
                })();
        }
    }
}
