namespace NormeZo.Tasks.Executors
{
    /// <summary>
    /// A class that holds <see cref="ITaskExecutor"/> instances and exposes a static default one.
    /// </summary>
    public class TaskExecutors : ITaskExecutors
    {
        static readonly object CreationLock = new object();
        static ITaskExecutors _defaultInstance;

        /// <summary>
        /// A default built in <see cref="ITaskExecutors"/> that is getting set.
        /// </summary>
        public static ITaskExecutors Current
        {
            // This uses double-checked creation: the lock is only taken while the field is null,
            // and the second check stops two threads from each creating an instance.
            get
            {
                if (_defaultInstance == null)
                {
                    lock (CreationLock)
                    {
                        if (_defaultInstance == null)
                        {
                            _defaultInstance = new TaskExecutors();
                        }
                    }
                }

                // Callers share this single instance, so setting Default or TimeConstrained on it
                // changes the executors for every caller that uses Current.
                return _defaultInstance;
            }
        }

        /// <inheritdoc />
        public ITaskExecutor Default { get; set; } = new DefaultTaskExecutor();

        /// <inheritdoc />
        public ITimeConstrainedTaskExecutor TimeConstrained { get; set; } = new DefaultTimeConstrainedTaskExecutor();
    }
}
