/*
 * Exposes one lazily created CalendarService through Current as the ICalendarService that callers
 * use.
 */
using System;

namespace NormeZo.Calendar
{
    public static class CrossCalendar
    {
        static ICalendarService CreateCalendarService()
        {
            return new CalendarService();
        }

        /// <summary>
        /// With PublicationOnly, racing threads may each build a service, but only one instance is
        /// published and kept.
        /// </summary>
        static Lazy<ICalendarService> _calendarService = new Lazy<ICalendarService>(CreateCalendarService, System.Threading.LazyThreadSafetyMode.PublicationOnly);

        /// <summary>
        /// Gets the current calendar service.
        /// </summary>
        public static ICalendarService Current => Instance(_calendarService);

        /// <summary>
        /// Throws NotImplementedException when the lazy value is null; CreateCalendarService here
        /// always returns an instance.
        /// </summary>
        static T Instance<T>(Lazy<T> lazy) where T : class
        {
            var service = lazy.Value;
            if (service == null)
            {
                throw NotImplementedInReferenceAssembly();
            }

            return service;
        }

        internal static Exception NotImplementedInReferenceAssembly()
        {
            return new NotImplementedException("This functionality is not implemented in the portable version of this assembly. You should reference the Nuget package from your main application project in order to reference the plateform-specific implementation");
        }
    }
}
