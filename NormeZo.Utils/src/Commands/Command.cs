using System;
using System.Threading.Tasks;
using System.Windows.Input;

using NormeZo.Utils.Commands.Executors;

namespace NormeZo.Utils.Commands
{
    /// <summary>
    /// Encapsulates a general command for use in MVVM patterns.
    /// </summary>
    public class Command : ICommand
    {
        private readonly Func<object, bool> _canExecute;
        private readonly Func<object, Task> _execute;
        private bool _executing;

        #region ctors
        /// <summary>
        /// Initializes a new instance of the <see cref="Command"/> class.
        /// </summary>
        /// <param name="execute">A handler to be called when Execute is called.</param>
        public Command(Action<object> execute)
            : this(delegate (object arg)
            {
                // The Task.FromResult call lets a synchronous handler run through the same async
                // executor pipeline as the other overloads.
                execute(arg);

                return Task.FromResult(0);
            })
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Command"/> class.
        /// </summary>
        /// <param name="execute">A handler to be called when Execute is called.</param>
        public Command(Func<object, Task> execute)
        {
            // The Action overload reaches this check only after wrapping, so a null Action is
            // caught later, when the wrapper runs it.
            if (execute == null)
            {
                throw new ArgumentNullException("execute");
            }

            this._execute =  execute;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Command"/> class.
        /// </summary>
        /// <param name="execute">A handler to be called when Execute is called.</param>
        public Command(Func<Task> execute)
            : this(delegate (object o)
            {
                return execute();
            })
        {
            // The Func<Task> is captured before this check runs, so the chained constructor has
            // already succeeded by this point; this check is what rejects a null.
            if (execute == null)
            {
                throw new ArgumentNullException("execute");
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Command"/> class.
        /// </summary>
        /// <param name="execute">A handler to be called when Execute is called.</param>
        /// <param name="canExecute">A handler to be called when determining if Execute is valid.</param>
        public Command(Func<object, Task> execute, Func<object, bool> canExecute)
            : this(execute)
        {
            if (canExecute == null)
            {
                throw new ArgumentNullException("canExecute");
            }

            // When canExecute is null, only the one-argument constructors can leave this field
            // null, and CanExecute then treats the command as always enabled.
            this._canExecute = canExecute;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Command"/> class.
        /// </summary>
        /// <param name="execute">A handler to be called when Execute is called.</param>
        /// <param name="canExecute">A handler to be called when determining if Execute is valid.</param>
        public Command(Func<Task> execute, Func<bool> canExecute)
            : this(delegate (object o)
              {
                  return execute();
              },
              delegate (object o)
              {
                  return canExecute();
              })
        {
            // These checks run after the chained constructor has stored the wrappers, so a null
            // delegate is rejected here rather than when it is first invoked.
            if (execute == null)
            {
                throw new ArgumentNullException("execute");
            }

            if (canExecute == null)
            {
                throw new ArgumentNullException("canExecute");
            }
        }
        #endregion

        /// <summary>
        /// Occurs when changes occur that affect whether the command can execute.
        /// </summary>
        public event EventHandler CanExecuteChanged = delegate { };

        /// <summary>
        /// Determines if this command can execute.
        /// </summary>
        /// <param name="parameter">Parameter for determining if this command can be executed.</param>
        /// <returns></returns>
        public bool CanExecute(object parameter)
        {
            // While a run is in progress the command reports itself disabled, so a bound control
            // cannot start a second run of the same command.
            if (this._executing)
            {
                return false;
            }
            else
            {
                return (this._canExecute == null || this._canExecute(parameter));
            }
        }

        /// <summary>
        /// Executes this command with a given parameter.
        /// </summary>
        /// <param name="parameter">Parameter for execution of the command.</param>
        public void Execute(object parameter)
        {
            // Running state is reported through HandleExecution, which fires CanExecuteChanged at
            // the start and at the end of each run.
            CommandExecutor.Default.Execute(this._execute, parameter, HandleExecution);
        }

        private void HandleExecution(bool canExecute)
        {
            // True at start and false at end; the executor always sends false once the work
            // finishes, even when it throws.
            this._executing = canExecute;
            this.ChangeCanExecute();
        }

        /// <summary>
        /// Notifies that a change has occured that may affect execution of this command. Fires CanExecuteChanged.
        /// </summary>
        public void ChangeCanExecute()
        {
            // The handler is copied to a local first, so an unsubscribe between the check and the
            // call cannot null it out.
            var canExecuteChanged = this.CanExecuteChanged;
            if (canExecuteChanged != null)
            {
                canExecuteChanged(this, EventArgs.Empty);
            }
        }
    }
}
