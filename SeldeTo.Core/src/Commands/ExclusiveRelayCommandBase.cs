using System;
using System.Windows.Input;
using SeldeTo.Core.Services.View;
using SeldeTo.Core.Services.View.Impl;

namespace SeldeTo.Core.Commands
{
    /// <summary>
    /// Wraps a relay command whose execution goes through the exclusive command manager: while a
    /// command of a domain runs, every command of that domain (itself included) cannot execute and
    /// taps are ignored.
    /// </summary>
    public abstract class ExclusiveRelayCommandBase<TRelay> : ICommand where TRelay : ICommand
    {
        /// <summary>
        /// Shared by every exclusive relay command, generic or not, so commands built with the same
        /// domain string block each other.
        /// </summary>
        protected static IExclusiveCommandManager CommandManager => SharedCommandManager.Instance;

        /// <summary>
        /// A domain no other command has, for commands that are only exclusive with themselves or
        /// with a group built around it.
        /// </summary>
        public static string GetNewDomain => Guid.NewGuid().ToString();

        protected ExclusiveRelayCommandBase(string domain)
        {
            // Without a domain the command gets its own, so it only blocks itself.
            Domain = domain ?? GetNewDomain;
            // The shared manager holds the command only weakly, so a dropped command can be
            // collected; its handler then unsubscribes itself.
            var command = new WeakReference<ExclusiveRelayCommandBase<TRelay>>(this);
            EventHandler handler = null;
            handler = (sender, e) =>
            {
                if (command.TryGetTarget(out var target))
                    target.HandleOnManagerCanExecuteChanged(sender, e);
                else
                    CommandManager.CanExecuteChanged -= handler;
            };
            CommandManager.CanExecuteChanged += handler;
        }

        public string Domain { get; }

        protected TRelay RelayCommand { get; set; }

        public event EventHandler CanExecuteChanged
        {
            add { RelayCommand.CanExecuteChanged += value; }
            remove { RelayCommand.CanExecuteChanged -= value; }
        }

        public bool CanExecute(object parameter)
        {
            return RelayCommand.CanExecute(parameter);
        }

        public void Execute(object parameter)
        {
            RelayCommand.Execute(parameter);
        }

        protected abstract void RaiseCanExecuteChanged();

        private void HandleOnManagerCanExecuteChanged(object sender, EventArgs e)
        {
            RaiseCanExecuteChanged();
        }
    }

    /// <summary>
    /// Outside the generic base, whose static members exist once per relay command type.
    /// </summary>
    internal static class SharedCommandManager
    {
        internal static readonly IExclusiveCommandManager Instance = new ExclusiveCommandManager();
    }
}
