using Autofac;
using NormeZo.Tasks.Executors;

namespace prinevio.Sources.Bootstrap.Modules
{
    /// <summary>
    /// Hands out the shared executors of TaskExecutors.Current, read at each resolve so a replaced
    /// executor is the one handed out.
    /// </summary>
    public class TasksModule : Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            base.Load(builder);

            builder.Register(c => TaskExecutors.Current.Default)
                .As<ITaskExecutor>();

            builder.Register(c => TaskExecutors.Current.TimeConstrained)
                .As<ITimeConstrainedTaskExecutor>();
        }
    }
}
