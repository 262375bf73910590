/*
 * Builds on the library's calendar module: base.Load adds its registrations first, then the
 * status-update calendar service is added as one shared instance.
 */
using Autofac;
using NormeZo.Calendar.Autofac;
using prinevio.Sources.Services.StatusUpdate.Calendar;

namespace prinevio.Sources.Bootstrap.Modules
{
    public class CalendarModule : CrossCalendarModule
    {
        protected override void Load(ContainerBuilder builder)
        {
            base.Load(builder);
            builder.RegisterType<StatusUpdateCalendarService>().As<IStatusUpdateCalendarService>().SingleInstance();
        }
    }
}
