using Autofac;
using NormeZo.Time;
using NormeZo.Time.NodaTime;
using NormeZo.Time.Timer;

namespace prinevio.Sources.Bootstrap.Modules
{
    /// <summary>
    /// Registers the time service of CurrentClock and the timer factory.
    /// </summary>
    public class TimeModule : Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            base.Load(builder);

            builder.Register(c => CurrentClock.TimeService)
                .As<ITimeService>();

            builder.RegisterType<PclTimerFactory>()
                .As<ITimerFactory>()
                .SingleInstance();
        }
    }
}
