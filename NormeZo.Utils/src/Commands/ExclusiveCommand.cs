using System;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows.Input;

using NormeZo.Utils.Commands.Executors;

namespace NormeZo.Utils.Commands
{
    /// <summary>
    /// A command that, while running, blocks every other ExclusiveCommand sharing the same Domain
    /// string. It also blocks itself while executing.
    /// </summary>
    public class ExclusiveCommand : ICommand
    {
        #region Fields
        /// <summary>
        /// This instance is static and shared by all ExclusiveCommands, which is what makes
        /// exclusion across commands possible.
        /// </summary>
        private static IExclusiveDomainManager _domainManager = new ExclusiveDomainManager();

        private Func<object, bool> _canExecute;
        private Func<object, Task> _execute;
        private bool _executing;
        #endregion

        #region Properties
        /// <summary>
        /// Gets the synchronization domain for this command.
        /// </summary>
        /// <value>The domain.</value>
        public string Domain { get; private set; }
        #endregion

        #region Ctors
        /// <summary>
        /// Initializes a new instance of the <see cref="ExclusiveCommand"/> class.
        /// </summary>
        /// <param name="execute">Execution action.</param>
        /// <param name="domain">Identifier for this synchronization domain.</param>
        public ExclusiveCommand(Action<object> execute, string domain = "default")
        {
            // This overload throws with the parameter name "execute", while the others use
            // ExpectNotNull, which reports "arg".
            if (execute == null)
            {
                throw new ArgumentNullException("execute");
            }

            Init(execute, null, domain);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ExclusiveCommand"/> class.
        /// </summary>
        /// <param name="execute">Execution action.</param>
        /// <param name="canExecute">Delegate determining if this command can currently execute.</param>
        /// <param name="domain">Identifier for this synchronization domain.</param>
        public ExclusiveCommand(Action<object> execute, Func<object, bool> canExecute, string domain = "default")
        {
            ExpectNotNull(execute);
            ExpectNotNull(canExecute);

            Init(execute, canExecute, domain);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ExclusiveCommand"/> class.
        /// </summary>
        /// <param name="execute">Execution action.</param>
        /// <param name="domain">Identifier for this synchronization domain.</param>
        public ExclusiveCommand(Action execute, string domain = "default")
        {
            ExpectNotNull(execute);

            // The Action is wrapped to ignore the parameter, and then goes through the
            // Action<object> Init, which wraps it again into a Task.
            Init(delegate { execute(); }, null, domain);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ExclusiveCommand"/> class.
        /// </summary>
        /// <param name="execute">Execution action.</param>
        /// <param name="canExecute">Delegate determining if this command can currently execute.</param>
        /// <param name="domain">Identifier for this synchronization domain.</param>
        public ExclusiveCommand(Action execute, Func<bool> canExecute, string domain = "default")
        {
            ExpectNotNull(execute);
            ExpectNotNull(canExecute);

            Init(delegate { execute(); }, delegate { return canExecute(); }, domain);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ExclusiveCommand"/> class.
        /// </summary>
        /// <param name="execute">Execution action.</param>
        /// <param name="domain">Identifier for this synchronization domain.</param>
        public ExclusiveCommand(Func<object, Task> execute, string domain = "default")
        {
            ExpectNotNull(execute);

            Init(execute, null, domain);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ExclusiveCommand"/> class.
        /// </summary>
        /// <param name="execute">Execution action.</param>
        /// <param name="canExecute">Delegate determining if this command can currently execute.</param>
        /// <param name="domain">Identifier for this synchronization domain.</param>
        public ExclusiveCommand(Func<object, Task> execute, Func<object, bool> canExecute, string domain = "default")
        {
            ExpectNotNull(execute);
            ExpectNotNull(canExecute);

            Init(execute, canExecute, domain);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ExclusiveCommand"/> class.
        /// </summary>
        /// <param name="execute">Execution action.</param>
        /// <param name="domain">Identifier for this synchronization domain.</param>
        public ExclusiveCommand(Func<Task> execute, string domain = "default")
        {
            ExpectNotNull(execute);

            Init(delegate { return execute(); }, null, domain);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ExclusiveCommand"/> class.
        /// </summary>
        /// <param name="execute">Execution action.</param>
        /// <param name="canExecute">Delegate determining if this command can currently execute.</param>
        /// <param name="domain">Identifier for this synchronization domain.</param>
        public ExclusiveCommand(Func<Task> execute, Func<bool> canExecute, string domain = "default")
        {
            ExpectNotNull(execute);
            ExpectNotNull(canExecute);

            Init(delegate { return execute(); }, delegate { return canExecute(); }, domain);
        }

        private void Init(Action<object> execute, Func<object, bool> canExecute, string domain)
        {
            Init(delegate (object o)
            {
                execute(o);

                // Synchronous work completes at once, so the domain is locked and unlocked within
                // the same call.
                return Task.FromResult(true);
            },
               canExecute, 
               domain);
        }

        private void Init(Func<object, Task> execute, Func<object, bool> canExecute, string domain)
        {
            this._execute =  execute;
            this._canExecute = canExecute;
            this.Domain = domain;

            // Every instance subscribes to the static manager and never unsubscribes, so the
            // manager keeps each command reachable for as long as it lives.
            _domainManager.DomainLocked += HandleDomainLocked;
            // The same handler serves both lock and unlock events; either one can change what
            // CanExecute returns for commands in that domain.
            _domainManager.DomainUnlocked += HandleDomainLocked;
        }

        private void HandleDomainLocked(object target, ExclusiveDomainManager.DomainEventArgs args)
        {
            // Domains are compared by string value; object.Equals also handles a null Domain on
            // either side.
            if (object.Equals(Domain, args.Domain))
            {
                ChangeCanExecute();
            }
        }

        private void ExpectNotNull(object arg)
        {
            if (arg == null)
            {
                throw new ArgumentNullException("arg");
            }
        }
        #endregion

        /// <summary>
        /// Occurs when changes occur that affect whether the command should execute.
        /// </summary>
        public event EventHandler CanExecuteChanged = delegate { };

        /// <summary>
        /// Determines if this command can execute.
        /// </summary>
        /// <param name="parameter">Parameter for determining if this command can be executed.</param>
        /// <returns></returns>
        public bool CanExecute(object parameter)
        {
            // This returns false while the command runs or while any command in its domain holds
            // the lock.
            if (this._executing || _domainManager.IsDomainLocked(Domain))
            {
                return false;
            }
            else
            {
                return this._canExecute == null || this._canExecute(parameter);
            }
        }

        /// <summary>
        /// Executes this command with a given parameter.
        /// </summary>
        /// <param name="parameter">Parameter for execution of the command.</param>
        public void Execute(object parameter)
        {
            // The lock is taken inside TryExecute and not here, so the domain check runs again at
            // execution time.
            CommandExecutor.Default.Execute(TryExecute, parameter, HandleExecution);
        }

        private async Task TryExecute(object arg)
        {
            // If the domain is already locked, the work is silently skipped, but the executor
            // still reports start and end to HandleExecution.
            if (_domainManager.TryLockDomain(Domain))
            {
                try
                {
                    await this._execute(arg);
                }
                finally
                {
                    // The unlock sits in finally, so a throwing or faulted execute never leaves
                    // the domain locked for good.
                    _domainManager.UnlockDomain(Domain);
                }
            }
        }

        private void HandleExecution(bool canExecute)
        {
            this._executing = canExecute;
            this.ChangeCanExecute();
        }

        /// <summary>
        /// Notifies that a change has occured that may affect execution of this command. Fires CanExecuteChanged.
        /// </summary>
        public void ChangeCanExecute()
        {
            var canExecuteChanged = this.CanExecuteChanged;
            if (canExecuteChanged != null)
            {
                canExecuteChanged(this, EventArgs.Empty);
            }
        }
    }

    /// <summary>
    /// Exposes a wrapper of <see cref="ExclusiveCommand"/> with generic parameter type.
    /// </summary>
    public class ExclusiveCommand<T> : ExclusiveCommand
    {
        #region Ctors
        /// <summary>
        /// Initializes a new instance of the <see cref="ExclusiveCommand{T}" /> class.
        /// </summary>
        /// <param name="execute">Execution action.</param>
        /// <param name="domain">Synchronization domain.</param>
        public ExclusiveCommand(Action<T> execute, string domain = "default")
            : base(delegate (object o)
              {
                  // An argument that is not a T is ignored here rather than causing an invalid
                  // cast.
                  ExecuteWrapper(o, execute);
              }, 
                o => IsValidParameter(o), 
                domain)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ExclusiveCommand{T}" /> class.
        /// </summary>
        /// <param name="execute">Execution action.</param>
        /// <param name="canExecute">Determine if this command is executable.</param>
        /// <param name="domain">Synchronization domain.</param>
        public ExclusiveCommand(Action<T> execute, Func<T, bool> canExecute, string domain = "default")
            : base(delegate (object o)
            {
                ExecuteWrapper(o, execute);
            }, 
                delegate (object o)
                {
                    return CanExecuteWrapper(o, canExecute);
                }, 
                domain)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ExclusiveCommand{T}" /> class.
        /// </summary>
        /// <param name="execute">Execution action.</param>
        /// <param name="domain">Synchronization domain.</param>
        public ExclusiveCommand(Func<T, Task> execute, string domain = "default")
            : base(delegate (object o)
            {
                return ExecuteWrapper(o, execute);
            }, 
                o => IsValidParameter(o), 
                domain)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ExclusiveCommand{T}" /> class.
        /// </summary>
        /// <param name="execute">Execution action.</param>
        /// <param name="canExecute">Determines if this command is executable.</param>
        /// <param name="domain">Synchronization domain.</param>
        public ExclusiveCommand(Func<T, Task> execute, Func<T, bool> canExecute, string domain = "default")
            : base(delegate (object o)
               {
                   return ExecuteWrapper(o, execute);
               }, 
                delegate (object o)
                {
                    return CanExecuteWrapper(o, canExecute);
                }, 
                domain)
        {
        }

        private static void ExecuteWrapper(object parameter, Action<T> execute)
        {
            if (execute == null)
            {
                throw new ArgumentNullException("execute");
            }

            if (IsValidParameter(parameter))
            {
                execute((T)parameter);
            }
        }

        private static Task ExecuteWrapper(object parameter, Func<T, Task> execute)
        {
            if (execute == null)
            {
                throw new ArgumentNullException("execute");
            }

            if (!IsValidParameter(parameter))
            {
                // For an argument of the wrong type this returns an already-completed Task, so the
                // caller can still await it.
                return Task.FromResult((object)null);
            }

            return execute((T)parameter);
        }

        private static bool CanExecuteWrapper(object parameter, Func<T, bool> canExecute)
        {
            if (canExecute == null)
            {
                throw new ArgumentNullException("canExecute");
            }

            // The type check comes first, so canExecute only ever receives a value that casts to
            // T.
            return IsValidParameter(parameter) && canExecute((T)parameter);
        }

        private static bool IsValidParameter(object parameter)
        {
            if (parameter == null)
            {
                Type type = typeof(T);

                // A null is valid for reference types and Nullable<X>, but not for non-nullable
                // value types. For example, with T as int, null gives false; with T as int? or
                // string, null gives true.
                return !type.GetTypeInfo().IsValueType || Nullable.GetUnderlyingType(type) != null;
            }
            
            // The is test holds for T itself and for types derived from it; boxed value types
            // match only their exact type.
            return parameter is T;
        }
        #endregion
    }
}
