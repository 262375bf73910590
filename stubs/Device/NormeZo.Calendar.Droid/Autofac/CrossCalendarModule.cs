// Stand-in phone class for NormeZo.Calendar.Droid's Android CrossCalendarModule (Autofac/CrossCalendarModule.cs): the
// same class, name and namespace, doing the same work: it registers the calendar service that
// CrossCalendar creates (on the stand-in phone, the CalendarService beside this folder).
using Autofac;

namespace NormeZo.Calendar.Autofac
{
    /// <summary>
    /// Registers the cross platform calendar service to the Autofac container
    /// </summary>
    public class CrossCalendarModule : Module
    {
        public CrossCalendarModule() : base()
        {
        }

        /// <summary>
        /// Registers the cross platform calendar service as a single instance
        /// </summary>
        protected override void Load(ContainerBuilder builder)
        {
            builder.RegisterInstance<ICalendarService>(CrossCalendar.Current)
                .As<ICalendarService>()
                .SingleInstance();
        }
    }
}
