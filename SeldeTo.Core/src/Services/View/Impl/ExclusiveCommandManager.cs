/*
 * Runs commands exclusively per domain string. A command whose domain is already executing is
 * skipped without running or throwing. Otherwise the domain is recorded, the command runs, and the
 * domain is released in a finally block. Every add or remove raises CanExecuteChanged so bound
 * controls can re-query CanExecute. The sync, async and parameterised paths all share one list of
 * domains.
 */
using System;
using System.Threading.Tasks;
using System.Collections.Generic;

namespace SeldeTo.Core.Services.View.Impl
{
    public class ExclusiveCommandManager : IExclusiveCommandManager
    {
        #region fields
        /// <summary>
        /// Domains currently executing, each held at most once. For example, while a "Save" command
        /// runs, another "Save" command is ignored but a "Load" command still runs.
        /// </summary>
        private List<string> _isExecutingCommandOnDomain = new List<string>();
        #endregion

        #region events
        public event EventHandler CanExecuteChanged;
        #endregion

        #region public methods
        /// <summary>
        /// The domain stays held across the await, so a repeat trigger during the task is dropped
        /// until the task finishes.
        /// </summary>
        public async Task ExecuteTask(ExclusiveRelayCommandObject commandObject)
        {
            if (CanExecute(commandObject))
            {
                AddExecutingCommandOnDomain(commandObject.Domain);
                try
                {
                    await commandObject.ExecuteTask();
                }
                finally
                {
                    // Runs whether the task completes or throws, so the domain is always released.
                    RemoveExecutingCommandOnDomain(commandObject.Domain);
                }
            }
        }

		/// <summary>
		/// Synchronous variant: the domain is held only for the duration of the call.
		/// </summary>
		public void ExecuteAction(ExclusiveRelayCommandObject commandObject)
		{
				if (CanExecute(commandObject))
				{
					AddExecutingCommandOnDomain(commandObject.Domain);
				try
				{
					commandObject.ExecuteAction();
				}
				finally
				{
					RemoveExecutingCommandOnDomain(commandObject.Domain);
				}
				}
		}

        /// <summary>
        /// Same flow as the parameterless task path, with the parameter passed straight through to
        /// the command.
        /// </summary>
        public async Task ExecuteTask<T>(ExclusiveRelayCommandObject<T> commandObject, T parameter)
        {
            if (CanExecute(commandObject))
            {
                AddExecutingCommandOnDomain(commandObject.Domain);
                try
                {
                    await commandObject.ExecuteTask(parameter);
                }
                finally
                {
                    RemoveExecutingCommandOnDomain(commandObject.Domain);
                }
            }
        }

		public void ExecuteAction<T>(ExclusiveRelayCommandObject<T> commandObject, T parameter)
		{
			if (CanExecute(commandObject))
			{
				AddExecutingCommandOnDomain(commandObject.Domain);
				try
				{
					commandObject.ExecuteAction(parameter);
				}
				finally
				{
					RemoveExecutingCommandOnDomain(commandObject.Domain);
				}
			}
		}

		/// <summary>
		/// Only the domain is compared, not the command instance, so different commands sharing a
		/// domain block each other.
		/// </summary>
		public bool CanExecute(ExclusiveRelayCommandObjectBase commandObject)
        {
            return !IsExecutingCommandOnDomain(commandObject.Domain);
        }
        #endregion

        #region private methods
        private bool IsExecutingCommandOnDomain(string domain)
        {
            return _isExecutingCommandOnDomain.Contains(domain);
        }

        private void AddExecutingCommandOnDomain(string domain) 
        {
            // The guard keeps the list free of duplicates and avoids raising the event when
            // nothing changed.
            if (!IsExecutingCommandOnDomain(domain))
            {
                _isExecutingCommandOnDomain.Add(domain);
                RaiseCanExecuteChanged();
            }
        }

        private void RemoveExecutingCommandOnDomain(string domain) 
        {
            if (IsExecutingCommandOnDomain(domain))
            {
                _isExecutingCommandOnDomain.Remove(domain);
                RaiseCanExecuteChanged();
            }
        }

        private void RaiseCanExecuteChanged()
        {
            // This check skips raising the event when no handler is attached, which would
            // otherwise throw.
            if (CanExecuteChanged != null)
            {
                CanExecuteChanged(this, EventArgs.Empty);
            }
        }
        #endregion
    }
}
