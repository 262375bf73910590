/*
 * Keeps a persisted map from a month-and-type key to the device calendar event created for that
 * status update, so each key points at one event. The map is read lazily from settings as JSON,
 * and every change to it is followed by _settingsSaver.Commit, whose DelayedCommit was built
 * around Save to write the whole map back. Public methods first resolve the event through
 * RetrieveEvent, which also drops entries whose calendar event has vanished, then add, edit or
 * remove events through ICalendarService while _semaphore guards map changes around calendar
 * calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using GalaSoft.MvvmLight.Ioc;
using Newtonsoft.Json;
using Plugin.Settings.Abstractions;
using prinevio.Sources.Res;
using prinevio.Sources.Utils;
using NormeZo.Calendar;
using NormeZo.Calendar.Exceptions;
using NormeZo.LoggerFacade;
using NormeZo.Time.Timer;

namespace prinevio.Sources.Services.StatusUpdate.Calendar
{
    /// <summary>
    /// Persisted record of one created calendar event: its calendar id, the status-update reference
    /// date, the date it was placed on, and its type. Json.NET builds it through the constructor
    /// because the properties are get-only; the JsonProperty attributes on the parameters tie the
    /// short JSON names to them, and id matches by its own name.
    /// </summary>
    public sealed class CalendarSavedEvent
    {
        [JsonProperty("id")]
        public string Id { get; }

        [JsonProperty("dt")]
        public DateTime ReferenceDate { get; }

        [JsonProperty("dte")]
        public DateTime EventDate { get; }

        [JsonProperty("t")]
        public CalendarEventType EventType { get; }

        public CalendarSavedEvent(string id, [JsonProperty("t")] CalendarEventType eventType, [JsonProperty("dt")] DateTime refDate, [JsonProperty("dte")] DateTime eventDate)
        {
            Id = id;
            ReferenceDate = refDate;
            EventDate = eventDate;
            EventType = eventType;
        }

        /// <summary>
        /// Equality and hashing use Id only, so two records for the same calendar event are equal
        /// even if their dates or type differ.
        /// </summary>
        public override int GetHashCode()
        {
            return Id.GetHashCode();
        }

        public override bool Equals(object obj)
        {
            return obj != null && obj is CalendarSavedEvent && ((CalendarSavedEvent)obj).Id.Equals(Id);
        }
    }

    public class StatusUpdateCalendarService : IStatusUpdateCalendarService
    {
        public const string CAL_SAVED_EVT_SETTINGS_KEY = "calendarSavedEvents";

        private static readonly ILogger Logger = Log.ForContext<StatusUpdateCalendarService>();

        /// <summary>
        /// Only these two types have a key suffix; KeyForEvent throws KeyNotFoundException for any
        /// other CalendarEventType.
        /// </summary>
        private static readonly Dictionary<CalendarEventType, string> TYPE_ID_MAP = new Dictionary<CalendarEventType, string>
        {
            { CalendarEventType.SUClose, "close" },
            { CalendarEventType.SUOpen, "open" }
        };

        private readonly ICalendarService _calendarService;
        private readonly ISettings _settings;

        /// <summary>
        /// Filled by InitSavedEventMap on first access of SavedEventsMap, so settings are read once
        /// per instance and not in the constructor.
        /// </summary>
        private readonly Lazy<Dictionary<string, CalendarSavedEvent>> _lazySavedEventsMap;
        private Dictionary<string, CalendarSavedEvent> SavedEventsMap => _lazySavedEventsMap.Value;
        private readonly DelayedCommit _settingsSaver;
        /// <summary>
        /// Count of one and not reentrant: a flow that already holds it and waits again blocks
        /// itself.
        /// </summary>
        private readonly SemaphoreSlim _semaphore = new SemaphoreSlim(1, 1);

        /// <summary>
        /// saveSettingIntervalMs goes to DelayedCommit together with Save and a new timer from
        /// timerFactory; the preferred constructor passes 300.
        /// </summary>
        public StatusUpdateCalendarService(ICalendarService calendarService,
                                           ISettings settings,
                                           ITimerFactory timerFactory,
                                           int saveSettingIntervalMs)
        {
            _settings = settings;
            _calendarService = calendarService;
            _settingsSaver = new DelayedCommit(Save, saveSettingIntervalMs, timerFactory.Create());
            _lazySavedEventsMap = new Lazy<Dictionary<string, CalendarSavedEvent>>(InitSavedEventMap);
        }

        [PreferredConstructor]
        public StatusUpdateCalendarService(ICalendarService calendarService, ISettings settings, ITimerFactory timerFactory)
            : this(calendarService, settings, timerFactory, 300)
        {
        }

        private Dictionary<string, CalendarSavedEvent> InitSavedEventMap()
        {
            var data = _settings.GetValueOrDefault<string>(CAL_SAVED_EVT_SETTINGS_KEY, null);
            if (string.IsNullOrEmpty(data))
            {
                return new Dictionary<string, CalendarSavedEvent>();
            }

            return JsonConvert.DeserializeObject<Dictionary<string, CalendarSavedEvent>>(data);
        }

        /// <summary>
        /// Writes the full map as JSON under CAL_SAVED_EVT_SETTINGS_KEY. On any exception it logs
        /// and calls Commit again so another write is attempted later; the returned task is always
        /// already completed.
        /// </summary>
        private Task Save()
        {
            try
            {
                var jsonData = JsonConvert.SerializeObject(SavedEventsMap);
                _settings.AddOrUpdateValue<string>(CAL_SAVED_EVT_SETTINGS_KEY, jsonData);
            }
            catch (Exception e)
            {
                Logger.Error("PeCalendarService->Save : cannot save settings, reschedule for next commit : {0}", e.Message, e);
                _settingsSaver.Commit();
            }

            return Task.FromResult(0);
        }

        /// <summary>
        /// Returns the saved calendar event for this type and month, or null. If a key is saved but
        /// the calendar returns no event or the lookup throws, the entry counts as stale: it is
        /// removed and a save committed before null is returned.
        /// </summary>
        public async Task<CalendarEvent> RetrieveEvent(CalendarEventType type, DateTime date)
        {
            var key = KeyForEvent(type, date);

            try
            {
                await _semaphore.WaitAsync();
                if (!SavedEventsMap.ContainsKey(key))
                {
                    return null;
                }

                var se = SavedEventsMap[key];

                try
                {
                    var evt = await _calendarService.GetCalendarEventById(se.Id).ConfigureAwait(false);
                    if (evt != null)
                    {
                        return evt;
                    }
                }
                catch
                {
                }

                Logger.Debug("PeCalendarService->RetrieveEvent : event not found in user calendar: {0} => remove from settings too");
                SavedEventsMap.Remove(key);
                _settingsSaver.Commit();
            }
            finally
            {
                _semaphore.Release();
            }

            return null;
        }

        public async Task<string> SaveStatusUpdateEvent(CalendarEventType type, DateTime referenceDate, DateTime eventDate)
        {
            // Only year and month of referenceDate enter the key, so saving for two days of one
            // month replaces the first record.
            var key = KeyForEvent(type, referenceDate);

            // Called before taking _semaphore, since RetrieveEvent acquires it itself and a second
            // acquire would block.
            var evt = await RetrieveEvent(type, referenceDate);
            // The event is pinned to noon on eventDate's day with zero length: an eventDate at
            // 08:30 gives 12:00 that day as both start and end.
            var dtStart = new DateTime(eventDate.Year, eventDate.Month, eventDate.Day, 12, 0, 0);
            var dtEnd = dtStart;

            var cal = await _calendarService.GetDefaultDeviceCalendar();

            // An existing event keeps its title and description and only gets new dates; if the
            // calendar reports it missing, evt becomes null and a new event is created below.
            if (evt != null)
            {
                Logger.Warn("PeCalendarService->SaveStatusUpdateEvent : event exists key={0} -> only modify dates", key);
                try
                {
                    evt = await _calendarService.EditCalendarEvent(evt.Id, null, null, dtStart, dtEnd, null).ConfigureAwait(false);
                }
                catch (XamCalendarEventNotFoundException)
                {
                    evt = null;
                }
            }

            try
            {
                await _semaphore.WaitAsync();
                if (evt == null)
                {
                    evt = await _calendarService.AddCalendarEvent(cal.Id,
                                                                  TitleForEvent(type, referenceDate),
                                                                  DescriptionForEvent(type, referenceDate),
                                                                  dtStart,
                                                                  dtEnd,
                                                                  null,
                                                                  true).ConfigureAwait(false);
                }

                // The record is replaced even when the event was only edited, so the stored
                // EventDate follows the latest eventDate.
                if (SavedEventsMap.ContainsKey(key))
                {
                    SavedEventsMap.Remove(key);
                }

                var se = new CalendarSavedEvent(evt.Id, type, referenceDate, eventDate);
                SavedEventsMap.Add(key, se);
                _settingsSaver.Commit();
            }
            finally
            {
                _semaphore.Release();
            }

            return evt?.Id;
        }

        public async Task<bool> IsEventSaved(CalendarEventType type, DateTime referenceDate)
        {
            var evt = await RetrieveEvent(type, referenceDate);
            return evt != null;
        }

        /// <summary>
        /// If RetrieveEvent finds nothing there is nothing to delete, and any stale entry has
        /// already been dropped by it.
        /// </summary>
        public async Task RemoveStatusUpdateEvent(CalendarEventType type, DateTime referenceDate)
        {
            var key = KeyForEvent(type, referenceDate);
            var evt = await RetrieveEvent(type, referenceDate);
            if (evt == null)
            {
                Logger.Warn("PeCalendarService->RemoveStatusUpdateEvent : (remove) event not found for key : {0}", key);
                return;
            }

            var evtId = evt.Id;

            // Up to 10 attempts: each removal is followed by a fresh lookup by id, and the loop
            // ends once that lookup returns null; from the second attempt on it first waits 1 ms.
            for (var i = 0; i < 10 && evt != null; i++)
            {
                if (i > 0)
                {
                    Logger.Error("PeCalendarService->RemoveStatusUpdateEvent : event always present -> retry #{0}", i);
                    await Task.Delay(1);
                }

                try
                {
                    await _semaphore.WaitAsync();
                    await _calendarService.RemoveCalendarEvent(evtId);
                }
                catch (Exception e)
                {
                    Logger.Error("PeCalendarService->RemoveStatusUpdateEvent : cannot remove event from calendar : {0}", e.Message, e);
                }
                finally
                {
                    _semaphore.Release();
                }

                evt = await _calendarService.GetCalendarEventById(evtId).ConfigureAwait(false);
            }

            if (evt != null)
            {
                Logger.Error("PeCalendarService->RemoveStatusUpdateEvent : event is always present, cannot remove");
            }

            // The map entry is removed and committed even when the event was still present after
            // all attempts.
            SavedEventsMap.Remove(key);
            _settingsSaver.Commit();
        }

        /// <summary>
        /// Returns a copy of the saved records, so later map changes do not alter the list.
        /// </summary>
        public Task<IList<CalendarSavedEvent>> GetSavedEvents()
        {
            IList<CalendarSavedEvent> list = SavedEventsMap.Values.ToList();
            return Task.FromResult(list);
        }

        /// <summary>
        /// An unknown type logs an error and yields an empty title; the same holds for the
        /// description below.
        /// </summary>
        private string TitleForEvent(CalendarEventType type, DateTime date)
        {
            switch (type)
            {
                case CalendarEventType.SUOpen:
                    return WordingHelper.ManageMonthNameWithVowelInFrench(AppResources.CalendarEventStatusUpdateOpen_Title, date);

                case CalendarEventType.SUClose:
                    return WordingHelper.ManageMonthNameWithVowelInFrench(AppResources.CalendarEventStatusUpdateClose_Title, date);
            }

            Logger.Error("PeCalendarService->TitleForEvent : invalid type: {0}", type);
            return string.Empty;
        }

        private string DescriptionForEvent(CalendarEventType type, DateTime date)
        {
            switch (type)
            {
                case CalendarEventType.SUOpen:
                    return string.Format(AppResources.CalendarEventStatusUpdateOpen_Description, date);

                case CalendarEventType.SUClose:
                    return string.Format(AppResources.CalendarEventStatusUpdateClose_Description, date);
            }

            Logger.Error("PeCalendarService->DescriptionForEvent : invalid type: {0}", type);
            return string.Empty;
        }

        /// <summary>
        /// Year and two-digit month of date joined by an underscore, then the type suffix: a close
        /// event dated any day in July of year Y gives "Y_07-close".
        /// </summary>
        private string KeyForEvent(CalendarEventType type, DateTime date)
        {
            return $"{date:yyyy_MM}-{TYPE_ID_MAP[type]}";
        }
    }
}
