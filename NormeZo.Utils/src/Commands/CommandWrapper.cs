using System;
using System.Windows.Input;

namespace NormeZo.Utils.Commands
{
    /// <summary>
    /// A class for wrapping non-critical, independent commands that do not need to know of their underlying source or target.
    /// Useful in the cases where one command depends on another command for simple routing, or implementation.
    /// </summary>
    public class CommandWrapper : ICommand
    {
        /// <summary>
        /// May be null; both CanExecute and Execute treat a missing command as disabled and do
        /// nothing.
        /// </summary>
        private ICommand _realCommand;

        /// <summary>
        /// Pass-through to the underlying command for resolving whether it can execute.
        /// Value will be false if there is no underlying command to query.
        /// </summary>
        /// <param name="parameter">Parameter to pass to the underlying command.</param>
        /// <returns>Bool value representing the answer to "does the underlying command exist and is it ready to execute".</returns>
        public bool CanExecute(object parameter)
        {
            return this.DelegateCommand != null && this.DelegateCommand.CanExecute(parameter);
        }

        /// <summary>
        /// Occurs when the value of queryable values change, notifying subscribers that the underlying command's
        /// status change events are being relayed through here.
        /// </summary>
        public event EventHandler CanExecuteChanged = delegate { };

        /// <summary>
        /// Instantiates a new Command Wrapper object. Has no underlying command to reference.
        /// </summary>
        public CommandWrapper()
            : this(null) { }

        /// <summary>
        /// Instantiates a new Command Wrapper object with an underlying command for referencing.
        /// </summary>
        /// <param name="delegateCommand">Reference to the underlying real command to be called.</param>
        public CommandWrapper(ICommand delegateCommand)
        {
            // This goes through the property setter, so the relay is hooked up and
            // CanExecuteChanged fires even during construction.
            DelegateCommand = delegateCommand;
        }

        /// <summary>
        /// The underlying command whose execution and status checking this object will invoke.
        /// When this value is set, it relays status events of the underlying command through this one.
        /// </summary>
        public ICommand DelegateCommand
        {
            get { return _realCommand; }
            set
            {
                //remove from old
                if (_realCommand != null)
                {
                    // The old command is unhooked first so it stops raising events through this
                    // wrapper and does not keep a reference to it.
                    _realCommand.CanExecuteChanged -= HandleCanExecuteChanged;
                }
                
                //put in new
                _realCommand = value;
                
                //add relay for event forwarding
                if (_realCommand != null)
                {
                    _realCommand.CanExecuteChanged += HandleCanExecuteChanged;
                }
                // This fires on every assignment, including null or the same command, because the
                // enabled state may have changed.
                CanExecuteChanged(this, new EventArgs());
            }
        }

        /// <summary>
        /// Executes the underlying command, if it exists.
        /// </summary>
        /// <param name="parameter">The parameter to pass to the underlying command being executed.</param>
        public void Execute(object parameter)
        {
            if (DelegateCommand != null)
                DelegateCommand.Execute(parameter);
        }

        private void HandleCanExecuteChanged(object sender, EventArgs args)
        {
            // The event is re-raised with this wrapper as sender, so listeners see the wrapper and
            // not the inner command.
            CanExecuteChanged(this, args);
        }
    }
}
