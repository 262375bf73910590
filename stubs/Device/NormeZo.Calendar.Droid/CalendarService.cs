// Stand-in phone class for NormeZo.Calendar.Droid's Android CalendarService (CalendarService.cs): the same class, name
// and namespace. Android keeps the events and reminders in the device calendar's content provider;
// the stand-in phone has one calendar, marked primary, whose events and reminders are kept in the
// file calendar.json in the phone's data folder (StandIns.DataFolder: PRINEVIO_DATA, else "prinevio"
// under the user's local application data). As on Android, dates are stored as their clock time
// to the second whatever their kind, events come back flagged local, and reminders are whole minutes.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Newtonsoft.Json;
using NormeZo.LoggerFacade;

namespace NormeZo.Calendar
{
    public class CalendarService : ICalendarService
    {
        private static readonly ILogger Logger = Log.ForContext<CalendarService>();
        private static readonly object FileLock = new object();
        private const string FILE_NAME = "calendar.json";

        private static readonly DeviceCalendar PhoneCalendar = new DeviceCalendar { Id = "1", Name = "Calendar", AccountName = "Phone", IsDefault = true };

        public Task<IList<DeviceCalendar>> GetDeviceCalendars()
        {
            IList<DeviceCalendar> list = new List<DeviceCalendar> { PhoneCalendar };
            return Task.FromResult(list);
        }

        public async Task<DeviceCalendar> GetDefaultDeviceCalendar()
        {
            var calendars = await GetDeviceCalendars();
            return calendars.FirstOrDefault(c => c.IsDefault) ?? calendars.FirstOrDefault();
        }

        public Task<CalendarEvent> AddCalendarEvent(string calendarId, string title, string description,
            DateTime startDate, DateTime endDate, string location = null, bool allDay = false)
        {
            startDate = DateTime.SpecifyKind(startDate, DateTimeKind.Utc);
            endDate = FixEndDate(allDay, startDate, DateTime.SpecifyKind(endDate, DateTimeKind.Utc));
            var stored = Change(store =>
            {
                var row = new StoredEvent
                {
                    Id = (++store.LastId).ToString(),
                    CalendarId = calendarId,
                    Title = title,
                    Description = description,
                    Location = location,
                    Start = Seconds(startDate),
                    End = Seconds(endDate),
                    AllDay = allDay
                };
                store.Events.Add(row);
                return row;
            });
            return Task.FromResult(new CalendarEvent(stored.Id, title, description, location, startDate, endDate, allDay));
        }

        public Task<CalendarEvent> EditCalendarEvent(string eventId, string title = null, string description = null,
            DateTime? startDate = null, DateTime? endDate = null, string location = null, bool? allDay = null)
        {
            Change(store =>
            {
                var row = store.Events.FirstOrDefault(e => e.Id == eventId);
                if (row == null)
                    return row;
                if (title != null) row.Title = title;
                if (description != null) row.Description = description;
                if (location != null) row.Location = location;
                if (startDate.HasValue) row.Start = Seconds(startDate.Value);
                if (endDate.HasValue)
                {
                    var endU = DateTime.SpecifyKind(endDate.Value, DateTimeKind.Utc);
                    // As on Android: the start is flagged UTC too, so its kind matches endU.
                    if (allDay.HasValue && startDate.HasValue)
                        endU = FixEndDate(allDay.Value, DateTime.SpecifyKind(startDate.Value, DateTimeKind.Utc), endU);
                    row.End = Seconds(endU);
                }
                if (allDay.HasValue) row.AllDay = allDay.Value;
                return row;
            });
            return GetCalendarEventById(eventId);
        }

        public Task RemoveCalendarEvent(string eventId)
        {
            var deletedEntries = Change(store => store.Events.RemoveAll(e => e.Id == eventId));
            Logger.Debug("{0} item(s) deleted", deletedEntries);
            return Task.FromResult(deletedEntries);
        }

        public async Task<CalendarEventReminder> AddReminder(string eventId, DateTime date)
        {
            var calEvent = await GetCalendarEventById(eventId);
            // Throws if no event with that id exists, because calEvent is then null.
            return await AddReminder(eventId, calEvent.StartDate - DateTime.SpecifyKind(date, DateTimeKind.Utc));
        }

        public Task<CalendarEventReminder> AddReminder(string eventId, TimeSpan offset)
        {
            var id = Change(store =>
            {
                var reminder = new StoredReminder { Id = (++store.LastId).ToString(), EventId = eventId, Minutes = (int)offset.TotalMinutes };
                store.Reminders.Add(reminder);
                return reminder.Id;
            });
            return Task.FromResult(new CalendarEventReminder(id, offset));
        }

        public Task RemoveReminder(string eventId, CalendarEventReminder reminder)
        {
            var deletedEntries = Change(store => store.Reminders.RemoveAll(r => r.Id == Convert.ToString(reminder.Id)));
            Logger.Debug("{0} item(s) deleted", deletedEntries);
            return Task.FromResult(deletedEntries);
        }

        public Task<CalendarEvent> GetCalendarEventById(string eventId)
        {
            var store = Load();
            var row = store.Events.FirstOrDefault(e => e.Id == eventId);
            return Task.FromResult(row == null ? null : Build(store, row));
        }

        public Task<IList<CalendarEvent>> ListCalendarEvents(DateTime startDate, DateTime endDate, string calendarId = null)
        {
            var store = Load();
            // Only events lying wholly inside the range match.
            IList<CalendarEvent> list = store.Events
                .Where(e => e.Start >= Seconds(startDate) && e.End <= Seconds(endDate) && (calendarId == null || e.CalendarId == calendarId))
                .Select(e => Build(store, e))
                .ToList();
            return Task.FromResult(list);
        }

        /// <summary>
        /// For all-day events, an end on the same date as the start, or not after it, becomes
        /// midnight of the following day.
        /// </summary>
        private DateTime FixEndDate(bool allDay, DateTime startDate, DateTime endDate)
        {
            if (allDay && ((startDate.Date == endDate.Date && startDate.Kind == endDate.Kind) || endDate.CompareTo(startDate) <= 0))
                endDate = new DateTime(startDate.Year, startDate.Month, startDate.Day, 0, 0, 0, startDate.Kind).AddDays(1);
            return endDate;
        }

        private static CalendarEvent Build(Store store, StoredEvent row)
        {
            var reminders = store.Reminders.Where(r => r.EventId == row.Id)
                .Select(r => new CalendarEventReminder(r.Id, new TimeSpan(0, r.Minutes, 0)))
                .ToArray();
            return new CalendarEvent(row.Id, row.Title, row.Description, row.Location,
                new DateTime(row.Start, DateTimeKind.Local), new DateTime(row.End, DateTimeKind.Local), row.AllDay, reminders);
        }

        /// <summary>
        /// The clock time in ticks, cut to the second.
        /// </summary>
        private static long Seconds(DateTime dateTime) => dateTime.Ticks - dateTime.Ticks % TimeSpan.TicksPerSecond;

        private static string FilePath => StandIns.DataFolder.File(FILE_NAME);

        private static Store Load()
        {
            lock (FileLock)
                return File.Exists(FilePath) ? JsonConvert.DeserializeObject<Store>(File.ReadAllText(FilePath)) : new Store();
        }

        private static T Change<T>(Func<Store, T> change)
        {
            lock (FileLock)
            {
                var store = Load();
                var result = change(store);
                File.WriteAllText(FilePath, JsonConvert.SerializeObject(store, Formatting.Indented));
                return result;
            }
        }

        private class Store
        {
            public long LastId { get; set; }
            public List<StoredEvent> Events { get; set; } = new List<StoredEvent>();
            public List<StoredReminder> Reminders { get; set; } = new List<StoredReminder>();
        }

        private class StoredEvent
        {
            public string Id { get; set; }
            public string CalendarId { get; set; }
            public string Title { get; set; }
            public string Description { get; set; }
            public string Location { get; set; }
            public long Start { get; set; }
            public long End { get; set; }
            public bool AllDay { get; set; }
        }

        private class StoredReminder
        {
            public string Id { get; set; }
            public string EventId { get; set; }
            public int Minutes { get; set; }
        }
    }
}
