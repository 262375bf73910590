using Autofac;
using NormeZo.Calendar.Services;
using NormeZo.Calendar.Abstraction.Controls;
using NormeZo.Calendar.Models;
using Android.Content;
using NormeZo.Calendar.Dialogs;
using NormeZo.Calendar.Controls;

namespace NormeZo.Calendar.Autofac
{
    /// <summary>
    /// Registers the cross platform calendar service to the Autofac container
    /// </summary>
    public class CrossCalendarModule : Module
    {
        /// <summary>
        /// Creates a new instance of the <see cref="CrossCalendarModule"/> class
        /// </summary>
        public CrossCalendarModule() : base()
        {
        }

        /// <summary>
        /// Registers the cross platform calendar service as a single instance
        /// </summary>
        protected override void Load(ContainerBuilder builder)
        {
            //register the cross platform calendar as an interface
            builder.RegisterInstance<ICalendarService>(CrossCalendar.Current)
                .As<ICalendarService>()
                .SingleInstance();
        }
    }
}
