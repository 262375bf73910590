using System;
using System.Threading.Tasks;

namespace NormeZo.Utils.Commands.Executors
{
    /// <summary>
    /// Exposes execution of a DelegateCommand via blocking task execution pipeline.
    /// </summary>
    public class BlockingCommandExecutor : ICommandExecutor
    {
        /// <summary>
        /// Executes a specified command, with a set of parameters and a handler to manage execution status changes.
        /// </summary>
        /// <param name="delegateCommand">Delegate command to execute.</param>
        /// <param name="parameters">Parameters for current execution of this delegate command.</param>
        /// <param name="executionHandler">Handler for managing execution state.</param>
        public void Execute(Func<object,Task> delegateCommand, object parameters, Action<bool> executionHandler)
        {
            // The running state is set before the work starts, so the command shows as disabled
            // for the whole call.
            executionHandler(true);
            // Wait blocks the calling thread and wraps any failure in an AggregateException; the
            // running state is still cleared when that happens.
            try
            {
                delegateCommand(parameters).Wait();
            }
            finally
            {
                executionHandler(false);
            }
        }
    }
}
