/*
 * Contract for running an async delegate with a parameter object, then passing a bool to a
 * callback.
 */
using System;
using System.Threading.Tasks;

namespace NormeZo.Utils.Commands.Executors
{
    public interface ICommandExecutor
    {
        void Execute(Func<object, Task> delegateCommand, object parameters, Action<bool> executionHandler);
    }
}
