namespace NormeZo.Tasks.Executors
{
    /// <summary>
    /// Allows to execute tasks.
    /// </summary>
    public interface ITaskExecutors
    {
        /// <summary>
        /// This property is settable, so code reading it may get whichever executor was assigned
        /// most recently.
        /// </summary>
        ITaskExecutor Default { get; set; }
        ITimeConstrainedTaskExecutor TimeConstrained { get; set; }
    }
}
