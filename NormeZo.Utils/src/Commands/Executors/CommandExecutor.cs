/*
 * Holds the shared ICommandExecutor that Command and ExclusiveCommand send Execute through. The
 * getter creates a NonBlockingCommandExecutor on first read, and the setter can swap in another
 * executor, such as BlockingCommandExecutor.
 */
namespace NormeZo.Utils.Commands.Executors
{
    /// <summary>
    /// Exposes access to the current <see cref="ICommandExecutor"/> instance.
    /// </summary>
    public static class CommandExecutor
    {
        #region Fields
        private static readonly object _defaultInstanceLock = new object ();
        private static ICommandExecutor _defaultInstance;
        #endregion

        #region Properties
        /// <summary>
        /// Gets or sets the default instance.
        /// </summary>
        /// <value>The default instance.</value>
        public static ICommandExecutor Default
        {
            get
            {
                // Double-checked locking: the outer check skips the lock once a value is set, and
                // the inner check stops two threads from both creating an instance.
                if (_defaultInstance == null)
                {
                    lock (_defaultInstanceLock)
                    {
                        if (_defaultInstance == null)
                        {
                            _defaultInstance = new NonBlockingCommandExecutor();
                        }
                    }
                }

                return _defaultInstance;
            }
            // Setting null makes the next read create a new NonBlockingCommandExecutor.
            set
            {
                lock (_defaultInstanceLock)
                {
                    _defaultInstance = value;
                }
            }
        }
        #endregion
    }
}
