/*
 * Reads and writes the Android calendar provider through the application ContentResolver, turning
 * cursor rows into DeviceCalendar, CalendarEvent and CalendarEventReminder objects. Every provider
 * call runs synchronously, and its result is wrapped in a completed task. Dates going in are only
 * relabelled Utc by DateTimeHelper, and their clock fields are stored as UTC epoch milliseconds.
 * Dates coming out are rebuilt from those milliseconds and relabelled Local, so the wall-clock
 * reading round-trips while the Kind flag changes. Event reads share BuildCalendarEvent, which
 * needs EVENTS_PROJECTION and EVENTS_PROJECTION_COLUMNS to list the columns in the same order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NormeZo.LoggerFacade;
using NormeZo.Calendar.Helpers;


namespace NormeZo.Calendar
{
    public class CalendarService : ICalendarService
    {
        private static readonly ILogger Logger = Log.ForContext<CalendarService>();
        /// <summary>
        /// Relabels DateTime kinds and converts to and from epoch milliseconds; created once in the
        /// constructor and used by every date path.
        /// </summary>
        private readonly DateTimeHelper _dateTimeHelper;

        /// <summary>
        /// Column order here fixes the cursor indices: BuildCalendarEvent reads columns through
        /// EVENTS_PROJECTION_COLUMNS, so adding or moving a column needs the same change in that
        /// enum.
        /// </summary>
        private static readonly string[] EVENTS_PROJECTION = new[] {
            Android.Provider.CalendarContract.Events.InterfaceConsts.Id,
            Android.Provider.CalendarContract.Events.InterfaceConsts.Title,
            Android.Provider.CalendarContract.Events.InterfaceConsts.Description,
            Android.Provider.CalendarContract.Events.InterfaceConsts.EventLocation,
            Android.Provider.CalendarContract.Events.InterfaceConsts.Dtstart,
            Android.Provider.CalendarContract.Events.InterfaceConsts.Dtend,
            Android.Provider.CalendarContract.Events.InterfaceConsts.AllDay
        };

        /// <summary>
        /// Reminder cursors are read by position: index 0 is the reminder id and index 1 the
        /// minutes.
        /// </summary>
        private static readonly string[] REMINDERS_PROJECTION = new[] {
            Android.Provider.CalendarContract.Reminders.InterfaceConsts.Id,
            Android.Provider.CalendarContract.Reminders.InterfaceConsts.Minutes
        };

        public CalendarService()
        {
	        _dateTimeHelper = new DateTimeHelper();
        }

        /// <summary>
        /// Lists every calendar the provider returns, with no selection or sort order. Cursor
        /// indices 0 to 3 follow the local projection array, and IsDefault is true when IsPrimary
        /// holds any nonzero integer. An empty provider gives an empty list.
        /// </summary>
        public Task<IList<DeviceCalendar>> GetDeviceCalendars()
        {
            var uri = Android.Provider.CalendarContract.Calendars.ContentUri;
            string[] projection =
            {
                Android.Provider.CalendarContract.Calendars.InterfaceConsts.Id,
                Android.Provider.CalendarContract.Calendars.InterfaceConsts.CalendarDisplayName,
                Android.Provider.CalendarContract.Calendars.InterfaceConsts.AccountName,
                Android.Provider.CalendarContract.Calendars.InterfaceConsts.IsPrimary
            };
            var calendars = Android.App.Application.Context.ContentResolver.Query(uri, projection, null, null, null);
            IList<DeviceCalendar> list = new List<DeviceCalendar>();
            while (calendars.MoveToNext())
            {
                var deviceCalendar = new DeviceCalendar()
                {
                    Id = calendars.GetString(0),
                    Name = calendars.GetString(1),
                    AccountName = calendars.GetString(2),
                    IsDefault = Convert.ToBoolean(calendars.GetInt(3))
                };
                list.Add(deviceCalendar);
                Logger.Debug("deviceCalendar : {0} added to calendars list", deviceCalendar);
            }
            calendars.Close();

            return Task.FromResult(list);
        }

        /// <summary>
        /// Returns the first calendar flagged IsDefault. If none is flagged it falls back to the
        /// first calendar listed, and it returns null when there are no calendars.
        /// </summary>
        public async Task<DeviceCalendar> GetDefaultDeviceCalendar()
        {
            var calendars = await this.GetDeviceCalendars();
            foreach (var calendar in calendars)
            {
                if (calendar.IsDefault)
                {
                    return calendar;
                }
            }

            return calendars.FirstOrDefault();
        }

        /// <summary>
        /// Inserts an event and returns it, built from the inputs plus the new row id. Both dates
        /// are relabelled Utc without shifting their clock values, so 09:00 Local is stored as
        /// 09:00 UTC.
        /// </summary>
        public Task<CalendarEvent> AddCalendarEvent(string calendarId, string title, string description,
            DateTime startDate, DateTime endDate, string location = null, bool allDay = false)
        {
	        startDate = _dateTimeHelper.FlagToUniversalTime(startDate);
	        // For all-day events, FixEndDate moves an end that falls on the start's day, or is not
	        // after the start, to midnight of the next day.
	        endDate = FixEndDate(allDay, startDate, _dateTimeHelper.FlagToUniversalTime(endDate));

	        var contentValue = new Android.Content.ContentValues();
            contentValue.Put(Android.Provider.CalendarContract.Events.InterfaceConsts.CalendarId, calendarId);
            contentValue.Put(Android.Provider.CalendarContract.Events.InterfaceConsts.Title, title);
            contentValue.Put(Android.Provider.CalendarContract.Events.InterfaceConsts.Description, description);
            contentValue.Put(Android.Provider.CalendarContract.Events.InterfaceConsts.Dtstart, _dateTimeHelper.ConvertUTCToMillis(startDate));
            contentValue.Put(Android.Provider.CalendarContract.Events.InterfaceConsts.Dtend, _dateTimeHelper.ConvertUTCToMillis(endDate));
            contentValue.Put(Android.Provider.CalendarContract.Events.InterfaceConsts.AllDay, (allDay) ? 1 : 0);

            // Location is written only when given; otherwise the column is not set by this insert.
            if (location != null)
            {
                contentValue.Put(Android.Provider.CalendarContract.Events.InterfaceConsts.EventLocation, location);
            }

            // Both dates carry Utc kind here, because FixEndDate keeps the start's kind. Both time
            // zone columns therefore receive the helper's UTC name.
            contentValue.Put(Android.Provider.CalendarContract.Events.InterfaceConsts.EventTimezone, _dateTimeHelper.GetEventTimeZoneFromDateTimeKind(startDate.Kind));
            contentValue.Put(Android.Provider.CalendarContract.Events.InterfaceConsts.EventEndTimezone, _dateTimeHelper.GetEventTimeZoneFromDateTimeKind(endDate.Kind));

            // Insert returns the new row's Uri, and its last path segment is the event id used by
            // the other methods.
            return Task.FromResult(new CalendarEvent(Android.App.Application.Context.ContentResolver.Insert(Android.Provider.CalendarContract.Events.ContentUri, contentValue).LastPathSegment,
                title, description, location, startDate, endDate, allDay));
        }

        /// <summary>
        /// Updates only the arguments that are non-null, then re-reads the event. The result is
        /// null when the id is unknown or the event is marked deleted.
        /// </summary>
        public Task<CalendarEvent> EditCalendarEvent(string eventId, string title = null, string description = null,
            DateTime? startDate = null, DateTime? endDate = null, string location = null, bool? allDay = null)
        {
            var contentValue = new Android.Content.ContentValues();

            if (title != null)
            {
                contentValue.Put(Android.Provider.CalendarContract.Events.InterfaceConsts.Title, title);
            }

            if (description != null)
            {
                contentValue.Put(Android.Provider.CalendarContract.Events.InterfaceConsts.Description, description);
            }

            if (location != null)
            {
                contentValue.Put(Android.Provider.CalendarContract.Events.InterfaceConsts.EventLocation, location);
            }

            if (startDate.HasValue)
            {
                var startU = _dateTimeHelper.FlagToUniversalTime(startDate.Value);
                contentValue.Put(Android.Provider.CalendarContract.Events.InterfaceConsts.Dtstart, _dateTimeHelper.ConvertUTCToMillis(startU));
            }

            if (endDate.HasValue)
            {
                var endU = _dateTimeHelper.FlagToUniversalTime(endDate.Value);

                // The all-day end correction needs endDate, startDate and allDay together. If any
                // of them is missing, the end is stored exactly as given.
                if (allDay.HasValue && startDate.HasValue)
                {
                    // Passes the Utc-flagged start, so its kind matches endU for DateEquals.
                    endU = FixEndDate((bool)allDay, _dateTimeHelper.FlagToUniversalTime(startDate.Value), endU);
                }

                contentValue.Put(Android.Provider.CalendarContract.Events.InterfaceConsts.Dtend, _dateTimeHelper.ConvertUTCToMillis(endU));
            }

            if (allDay != null)
            {
                contentValue.Put(Android.Provider.CalendarContract.Events.InterfaceConsts.AllDay, (((bool)allDay) ? 1 : 0));
            }

            // Skips the provider call when nothing was supplied. The selection leaves events
            // already marked deleted untouched.
            if (contentValue.Size() > 0)
            {
                var updateSelection = string.Format("{0} = 0 AND {1} = ?", Android.Provider.CalendarContract.Events.InterfaceConsts.Deleted, Android.Provider.CalendarContract.Events.InterfaceConsts.Id);
                Android.App.Application.Context.ContentResolver.Update(Android.Provider.CalendarContract.Events.ContentUri, contentValue, updateSelection, new[] { eventId });
            }

            return GetCalendarEventById(eventId);
        }

        /// <summary>
        /// Deletes the event row by id and logs how many rows the provider removed. The returned
        /// task carries that count as a Task&lt;int&gt; typed as Task.
        /// </summary>
        public Task RemoveCalendarEvent(string eventId)
        {
            var deleteSelection = string.Format("{0} = ?", Android.Provider.CalendarContract.Events.InterfaceConsts.Id);
            var deletedEntries = Android.App.Application.Context.ContentResolver.Delete(Android.Provider.CalendarContract.Events.ContentUri, deleteSelection, new[] { eventId });

            Logger.Debug("{0} item(s) deleted", deletedEntries);

            return Task.FromResult(deletedEntries);
        }

        /// <summary>
        /// Turns an absolute reminder time into an offset before the event start. The stored start
        /// comes back Local-flagged and the reminder date is Utc-flagged. DateTime subtraction
        /// ignores Kind, so the offset is the plain clock difference: a start of 10:00 and a
        /// reminder at 09:30 give 30 minutes.
        /// </summary>
        public async Task<CalendarEventReminder> AddReminder(string eventId, DateTime date)
        {
            var dateTimeHelper = new DateTimeHelper();
            var reminderDateValue = dateTimeHelper.FlagToUniversalTime(date);
            var calEvent = await GetCalendarEventById(eventId);
            return await AddReminder(eventId, calEvent.StartDate - reminderDateValue);
        }

        /// <summary>
        /// Inserts an alert-method reminder that stores offset.TotalMinutes, so an hour and a half
        /// becomes 90. The returned reminder uses the new row id and the offset as passed.
        /// </summary>
        public Task<CalendarEventReminder> AddReminder(string eventId, TimeSpan offset)
        {
            var contentValue = new Android.Content.ContentValues();
            contentValue.Put(Android.Provider.CalendarContract.Reminders.InterfaceConsts.Minutes, offset.TotalMinutes);
            contentValue.Put(Android.Provider.CalendarContract.Reminders.InterfaceConsts.EventId, eventId);
            contentValue.Put(Android.Provider.CalendarContract.Reminders.InterfaceConsts.Method, (int)Android.Provider.RemindersMethod.Alert);

            return Task.FromResult(new CalendarEventReminder(
                Android.App.Application.Context.ContentResolver.Insert(Android.Provider.CalendarContract.Reminders.ContentUri, contentValue).LastPathSegment, offset));
        }

        /// <summary>
        /// Looks a reminder up by its own id. The loop keeps the last matching row, and null is
        /// returned when none matches. Minutes are read back as an integer and made into a
        /// TimeSpan.
        /// </summary>
        public CalendarEventReminder GetReminderById(string reminderId)
        {
            var selection = string.Format("{0} = ?", Android.Provider.CalendarContract.Reminders.InterfaceConsts.Id);
            var cursor = Android.App.Application.Context.ContentResolver.Query(Android.Provider.CalendarContract.Reminders.ContentUri, REMINDERS_PROJECTION, selection, new[] { reminderId }, null);
            CalendarEventReminder reminder = null;

            while (cursor.MoveToNext())
            {
                reminder = new CalendarEventReminder(cursor.GetString(0), new TimeSpan(0, cursor.GetInt(1), 0));
            }
            cursor.Close();

            return reminder;
        }

        /// <summary>
        /// Returns every reminder attached to the event, or an empty array when there are none.
        /// </summary>
        public CalendarEventReminder[] GetRemindersByEventId(string eventId)
        {
            var selection = string.Format("{0} = ?", Android.Provider.CalendarContract.Reminders.InterfaceConsts.EventId);
            var cursor = Android.App.Application.Context.ContentResolver.Query(Android.Provider.CalendarContract.Reminders.ContentUri, REMINDERS_PROJECTION, selection, new[] { eventId }, null);
            var reminders = new List<CalendarEventReminder>();

            while (cursor.MoveToNext())
            {
                reminders.Add(new CalendarEventReminder(cursor.GetString(0), new TimeSpan(0, cursor.GetInt(1), 0)));
            }
            cursor.Close();

            return reminders.ToArray();
        }

        /// <summary>
        /// The row to delete is selected by reminder.Id alone.
        /// </summary>
        public Task RemoveReminder(string eventId, CalendarEventReminder reminder)
        {
            var deleteSelection = string.Format("{0} = ?", Android.Provider.CalendarContract.Reminders.InterfaceConsts.Id);
            var deletedEntries = Android.App.Application.Context.ContentResolver.Delete(Android.Provider.CalendarContract.Reminders.ContentUri, deleteSelection, new[] { Convert.ToString(reminder.Id) });
            Logger.Debug("{0} item(s) deleted", deletedEntries);

            return Task.FromResult(deletedEntries);
        }

        /// <summary>
        /// Reads one event that is not marked deleted. The last matching row wins, and null comes
        /// back when none matches.
        /// </summary>
        public Task<CalendarEvent> GetCalendarEventById(string eventId)
        {
            var selection = string.Format("{0} = ? AND {1} = 0", Android.Provider.CalendarContract.Events.InterfaceConsts.Id, Android.Provider.CalendarContract.Events.InterfaceConsts.Deleted);
            var cursor = Android.App.Application.Context.ContentResolver.Query(Android.Provider.CalendarContract.Events.ContentUri, EVENTS_PROJECTION, selection, new[] { eventId }, null);
            CalendarEvent calEvent = null;

            while (cursor.MoveToNext())
            {
                calEvent = BuildCalendarEvent(cursor);
            }

            cursor.Close();

            return Task.FromResult(calEvent);
        }

        /// <summary>
        /// Returns only events lying wholly inside the range: the start must be at or after
        /// startDate and the end at or before endDate. For a range of 08:00 to 18:00, an event from
        /// 17:00 to 19:00 is left out.
        /// </summary>
        public Task<IList<CalendarEvent>> ListCalendarEvents(DateTime startDate, DateTime endDate, string calendarId = null)
        {
            var startU = _dateTimeHelper.FlagToUniversalTime(startDate);
            var endU = _dateTimeHelper.FlagToUniversalTime(endDate);

            var startEpoh = _dateTimeHelper.ConvertUTCToMillis(startU);
            var endEpoh = _dateTimeHelper.ConvertUTCToMillis(endU);

            // The epoch values are longs formatted straight into the selection text. Only the
            // optional calendar id goes through a ? argument.
            var selection = string.Format("{0} = 0 AND {1} >= {2} AND {3} <= {4}", Android.Provider.CalendarContract.Events.InterfaceConsts.Deleted, Android.Provider.CalendarContract.Events.InterfaceConsts.Dtstart, startEpoh, Android.Provider.CalendarContract.Events.InterfaceConsts.Dtend, endEpoh);
            // Stays null when no calendarId is given, which matches a selection with no ?
            // placeholder.
            string[] selectionArgs = null;
            if (calendarId != null)
            {
                selection += string.Format(" AND {0} = ?", Android.Provider.CalendarContract.Events.InterfaceConsts.CalendarId);
                selectionArgs = new[] { calendarId };
            }

            var cursor = Android.App.Application.Context.ContentResolver.Query(Android.Provider.CalendarContract.Events.ContentUri, EVENTS_PROJECTION, selection, selectionArgs, null);
            IList<CalendarEvent> list = new List<CalendarEvent>();

            while (cursor.MoveToNext())
            {
                list.Add(BuildCalendarEvent(cursor));
            }

            cursor.Close();

            return Task.FromResult(list);
        }

        /// <summary>
        /// For all-day events, an end on the same calendar date and kind as the start, or not after
        /// it, becomes midnight of the next day in the start's kind. A start of 14:00 with an end
        /// of 09:00 the same day gives 00:00 of the following day. Later ends, and all events that
        /// are not all-day, pass through unchanged.
        /// </summary>
        private DateTime FixEndDate(bool allDay, DateTime startDate, DateTime endDate)
        {
            if (allDay)
            {
                if (DateTimeHelper.DateEquals(startDate, endDate) || endDate.CompareTo(startDate) <= 0)
                {
                    endDate = new DateTime(startDate.Year, startDate.Month, startDate.Day, 0, 0, 0, startDate.Kind).AddDays(1);
                }
            }
            return endDate;
        }

        /// <summary>
        /// Builds an event from the current cursor row using the EVENTS_PROJECTION_COLUMNS indices.
        /// Stored milliseconds become a UTC DateTime, which is then relabelled Local without
        /// shifting, in step with the write paths. Each call runs one reminder query for the event.
        /// </summary>
        private CalendarEvent BuildCalendarEvent(Android.Database.ICursor cursor)
        {
            var dUtcStart = _dateTimeHelper.ConvertUTCMillisToUTCDate(cursor.GetLong((int)EVENTS_PROJECTION_COLUMNS.Dtstart));
            var dUtcEnd = _dateTimeHelper.ConvertUTCMillisToUTCDate(cursor.GetLong((int)EVENTS_PROJECTION_COLUMNS.Dtend));
            var allDay = Convert.ToBoolean(cursor.GetInt((int)EVENTS_PROJECTION_COLUMNS.AllDay));
            var reminders = GetRemindersByEventId(cursor.GetString((int)EVENTS_PROJECTION_COLUMNS.EventId));

            return new CalendarEvent(cursor.GetString((int)EVENTS_PROJECTION_COLUMNS.EventId),
                    cursor.GetString((int)EVENTS_PROJECTION_COLUMNS.Title),
                    cursor.GetString((int)EVENTS_PROJECTION_COLUMNS.Description),
                    cursor.GetString((int)EVENTS_PROJECTION_COLUMNS.EventLocation),
                    _dateTimeHelper.FlagToLocalTime(dUtcStart),
                    _dateTimeHelper.FlagToLocalTime(dUtcEnd),
                    allDay,
                    reminders);
        }

        /// <summary>
        /// Indices into EVENTS_PROJECTION; each value must stay in step with that array's order.
        /// </summary>
        private enum EVENTS_PROJECTION_COLUMNS
        {
            EventId = 0,
            Title = 1,
            Description = 2,
            EventLocation = 3,
            Dtstart = 4,
            Dtend = 5,
            AllDay = 6
        }
    }
}
