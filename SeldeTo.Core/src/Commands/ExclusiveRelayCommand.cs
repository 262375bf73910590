/*
 * Builds the concrete exclusive commands over MvvmLight's RelayCommand. There is one parameterless
 * version and one with a parameter of type T, and each has a synchronous and an async constructor.
 * Each constructor packs the domain, the delegate and the optional predicate into a command
 * object. Execution goes through the shared CommandManager, whose ExecuteAction or ExecuteTask
 * runs the delegate. Can-execute combines the manager's check for the domain with the caller's
 * predicate.
 */
using System;
using System.Threading.Tasks;
using GalaSoft.MvvmLight.Command;
using SeldeTo.Core.Services.View;

namespace SeldeTo.Core.Commands
{
    /// <summary>
    /// Command that runs one execution at a time within its domain; a second execution asked while
    /// one runs is ignored.
    /// </summary>
    public class ExclusiveRelayCommand : ExclusiveRelayCommandBase<RelayCommand>
    {
        public ExclusiveRelayCommand(Action execute, Func<bool> canExecute = null, string domain = null) : base(domain)
        {
            var commandObject = new ExclusiveRelayCommandObject { Domain = Domain, ExecuteAction = execute, CanExecute = canExecute };
            // The final true asks the relay command to hold its lambdas strongly. They capture
            // commandObject, which nothing else keeps alive.
            RelayCommand = new RelayCommand(() => CommandManager.ExecuteAction(commandObject), () => IsExecutable(commandObject), true);
        }

        public ExclusiveRelayCommand(Func<Task> execute, Func<bool> canExecute = null, string domain = null) : base(domain)
        {
            var commandObject = new ExclusiveRelayCommandObject { Domain = Domain, ExecuteTask = execute, CanExecute = canExecute };
            RelayCommand = new RelayCommand(() => CommandManager.ExecuteTask(commandObject), () => IsExecutable(commandObject), true);
        }

        /// <summary>
        /// The base class calls this whenever the shared manager reports a change. Bound controls
        /// then query CanExecute again, for instance when a domain becomes busy or free.
        /// </summary>
        protected override void RaiseCanExecuteChanged()
        {
            RelayCommand.RaiseCanExecuteChanged();
        }

        private static bool IsExecutable(ExclusiveRelayCommandObject commandObject)
        {
            // The manager is checked first, so the caller's predicate is not called while the
            // domain is busy. A null predicate counts as true.
            return CommandManager.CanExecute(commandObject) && (commandObject.CanExecute == null || commandObject.CanExecute());
        }
    }

    /// <summary>
    /// Same as <see cref="ExclusiveRelayCommand"/>, with a command parameter of type T.
    /// </summary>
    public class ExclusiveRelayCommand<T> : ExclusiveRelayCommandBase<RelayCommand<T>>
    {
        public ExclusiveRelayCommand(Action<T> execute, Func<T, bool> canExecute = null, string domain = null) : base(domain)
        {
            var commandObject = new ExclusiveRelayCommandObject<T> { Domain = Domain, ExecuteAction = execute, CanExecute = canExecute };
            // The same command parameter p goes to both the manager's execution and the predicate.
            RelayCommand = new RelayCommand<T>(p => CommandManager.ExecuteAction(commandObject, p), p => IsExecutable(commandObject, p), true);
        }

        public ExclusiveRelayCommand(Func<T, Task> execute, Func<T, bool> canExecute = null, string domain = null) : base(domain)
        {
            var commandObject = new ExclusiveRelayCommandObject<T> { Domain = Domain, ExecuteTask = execute, CanExecute = canExecute };
            RelayCommand = new RelayCommand<T>(p => CommandManager.ExecuteTask(commandObject, p), p => IsExecutable(commandObject, p), true);
        }

        protected override void RaiseCanExecuteChanged()
        {
            RelayCommand.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// Same order as the parameterless version: the domain check runs first, then the predicate
        /// with the parameter; a null predicate allows execution.
        /// </summary>
        private static bool IsExecutable(ExclusiveRelayCommandObject<T> commandObject, T parameter)
        {
            return CommandManager.CanExecute(commandObject) && (commandObject.CanExecute == null || commandObject.CanExecute(parameter));
        }
    }
}
