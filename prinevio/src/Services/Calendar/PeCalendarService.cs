/*
 * Keeps at most one native calendar event per month and per event type (open or close). It tracks
 * them in a map from a "yyyy_MM-open|close" key to a saved-event record. The map is read lazily
 * from settings as JSON on first use. Each change is written back later through a delayed commit
 * that calls Save after the configured interval. Save and remove run under one async lock, so two
 * concurrent saves for the same key cannot both create a native event.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using GalaSoft.MvvmLight.Ioc;
using Newtonsoft.Json;
using Nito.AsyncEx;
using NodaTime;
using prinevio.Sources.Pages.Home.MenuItems.Fti.Calendar.ViewModels;
using prinevio.Sources.Res;
using prinevio.Sources.Utils;
using Plugin.Settings.Abstractions;
using Serilog;
using NormeZo.Calendar;
using NormeZo.Time.Timer;

namespace prinevio.Sources.Services.Calendar
{
    public class PeCalendarService : IPeCalendarService
    {
        public const string CAL_SAVED_EVT_SETTINGS_KEY = "calendarSavedEvents";
        /// <summary>
        /// Delay in milliseconds before pending map changes are written to settings. It is used by
        /// the constructor that does not take an interval.
        /// </summary>
        public const int DEFAULT_SAVE_SETTING_INTERVAL_MS = 300;

        /// <summary>
        /// Taken only by SaveStatusUpdateEvent and RemoveStatusUpdateEvent. Reads through
        /// RetrieveEvent and GetSavedEvents do not wait for it.
        /// </summary>
        private readonly AsyncLock _mutex = new AsyncLock();

        private readonly ICalendarService _calService;
        private readonly ISettings _settings;

        private Lazy<Dictionary<string, CalendarSavedEvent>> _lazySavedEventsMap;
        private DelayedCommit _settingsSaver;

        private static ILogger Logger = Serilog.Log.ForContext<PeCalendarService>();

        /// <summary>
        /// Only these two types have a key. KeyForEvent's dictionary lookup throws
        /// KeyNotFoundException for any other type, and save and remove call it before anything
        /// else.
        /// </summary>
        private static readonly Dictionary<CalendarEventType, string> TYPE_ID_MAP = new Dictionary<CalendarEventType, string>()
        {
            {CalendarEventType.SUClose, "close"},
            {CalendarEventType.SUOpen, "open"}
        };

        public PeCalendarService(ICalendarService calService, ISettings settings, ITimerFactory timerFactory, int saveSettingIntervalMs)
        {
            _settings = settings;
            _calService = calService;
            _settingsSaver = new DelayedCommit(Save, saveSettingIntervalMs, timerFactory.Create());
            // ExecutionAndPublication runs InitSavedEventMap only once, even if several threads
            // touch the map first at the same time.
            _lazySavedEventsMap = new Lazy<Dictionary<string, CalendarSavedEvent>>(InitSavedEventMap, LazyThreadSafetyMode.ExecutionAndPublication);
        }

        [PreferredConstructor]
        public PeCalendarService(ICalendarService calService, ISettings settings, ITimerFactory timerFactory)
            : this(calService, settings, timerFactory, DEFAULT_SAVE_SETTING_INTERVAL_MS)
        {
            
        }

        private Dictionary<string, CalendarSavedEvent> SavedEventsMap => _lazySavedEventsMap.Value;

        private Dictionary<string, CalendarSavedEvent> InitSavedEventMap()
        {
            // A missing or empty setting gives an empty map. Otherwise the stored JSON is
            // deserialized as-is.
            var json = _settings.GetValueOrDefault<string>(CAL_SAVED_EVT_SETTINGS_KEY);
            if (string.IsNullOrEmpty(json))
            {
                return new Dictionary<string, CalendarSavedEvent>();
            }

            return JsonConvert.DeserializeObject<Dictionary<string, CalendarSavedEvent>>(json);
        }

        /// <summary>
        /// Serializes the whole map on each call. If that fails, it logs the error and commits
        /// again so the write is retried after another interval. It always returns a completed
        /// task.
        /// </summary>
        private Task Save()
        {
            try
            {
                var json = JsonConvert.SerializeObject(SavedEventsMap);
                _settings.AddOrUpdateValue(CAL_SAVED_EVT_SETTINGS_KEY, json);
            }
            catch (Exception e)
            {
                Logger.Error(e, "PeCalendarService->Save : cannot save settings, reschedule for next commit");
                _settingsSaver.Commit();
            }
            return Task.FromResult(0);
        }

        public async Task<CalendarEvent> RetrieveEvent(CalendarEventType type, DateTime date)
        {
            // The key uses only the year and month of the date. So day 3 and day 28 of the same
            // month find the same saved event.
            var key = KeyForEvent(type, date);
            var savedEvent = SavedEventsMap.GetValueOrDefault(key);
            if (savedEvent != null)
            {
                // Looks up the native event with the stored reference and event dates. The dates
                // passed in are used only to build the key.
                return await _calService.RetrieveEvent(savedEvent.ReferenceDate, savedEvent.EventDate)
                                        .ConfigureAwait(continueOnCapturedContext: false);
            }
            return null;
        }

        public async Task<string> SaveStatusUpdateEvent(CalendarEventType type, DateTime referenceDate, DateTime eventDate)
        {
            string result = null;

            // The key comes from referenceDate, not eventDate. So the month of the reference
            // decides whether an event already exists.
            var key = KeyForEvent(type, referenceDate);

            using (var mutex = await _mutex.LockAsync().ConfigureAwait(false))
            {
                // Checked again inside the lock so that a save already finished by another caller
                // is seen, and no duplicate native event is created.
                var event4Key = await RetrieveEvent(type, referenceDate).ConfigureAwait(false);

                // event not already saved
                if (event4Key == null)
                {
                    var title = TitleForEvent(type, eventDate);
                    var description = DescriptionForEvent(type, eventDate);

                    Logger.Debug($"PeCalendarService->SaveStatusUpdateEvent : save calendar event");

                    var calendar = await _calService.GetFirstDefaultNativeCalendar().ConfigureAwait(false);
                    // The calendar's own mutex guards the native create, apart from this service's
                    // lock.
                    using (var calMutex = await calendar.Mutex.LockAsync().ConfigureAwait(false))
                    {
                        result = await _calService.CreateEvent(title, description, LocalDateTime.FromDateTime(eventDate),
                                                               localLastDate: null, id: null).ConfigureAwait(false);
                    }
                    // Only a non-null event id is recorded. The commit then schedules the settings
                    // write instead of writing right away.
                    if (result != null)
                    {
                        var savedEvent = new CalendarSavedEvent(result, type, referenceDate, eventDate);
                        SavedEventsMap[key] = savedEvent;
                        _settingsSaver.Commit();
                    }
                }
            }

            Logger.Debug($"PeCalendarService->SaveStatusUpdateEvent : [{referenceDate:yyyyMMdd},{eventDate:yyyyMMdd}], eventId={result}");
            return result;
        }

        public async Task<bool> IsEventSaved(CalendarEventType type, DateTime referenceDate)
        {
            // True only when the map has an entry and the calendar service also returns an event
            // for its stored dates.
            var event4Key = await RetrieveEvent(type, referenceDate).ConfigureAwait(false);
            return event4Key != null;
        }

        public async Task RemoveStatusUpdateEvent(CalendarEventType type, DateTime referenceDate)
        {
            var key = KeyForEvent(type, referenceDate);

            using (var mutex = await _mutex.LockAsync().ConfigureAwait(false))
            {
                var event4Key = await RetrieveEvent(type, referenceDate).ConfigureAwait(false);

                // The map entry is removed only after the native event was found and removed. If
                // the lookup returns null, the entry is left as it is and only a warning is
                // logged.
                if (event4Key != null)
                {
                    Logger.Debug($"PeCalendarService->RemoveStatusUpdateEvent : remove calendar event {event4Key.Id}");
                    await _calService.RemoveEventKeepExceptions(event4Key.Id).ConfigureAwait(false);
                    SavedEventsMap.Remove(key);
                    _settingsSaver.Commit();
                }
                else
                {
                    Logger.Warning($"PeCalendarService->RemoveStatusUpdateEvent : try to remove calendar event for {referenceDate:dd/MM/yyyy} which was not saved");
                }
            }

        }

        public Task<IList<CalendarSavedEvent>> GetSavedEvents()
        {
            // Returns a copy of the values, so callers do not see later changes to the map.
            var list = SavedEventsMap.Values.ToList();
            return Task.FromResult<IList<CalendarSavedEvent>>(list);
        }

        private string TitleForEvent(CalendarEventType type, DateTime date)
        {
            if (type == CalendarEventType.SUOpen)
            {
                return WordingHelper.ManageMonthNameWithVowelInFrench(AppResources.CalendarEventStatusUpdateOpen_Title, date);
            }
            else if (type == CalendarEventType.SUClose)
            {
                return WordingHelper.ManageMonthNameWithVowelInFrench(AppResources.CalendarEventStatusUpdateClose_Title, date);
            }
            // Unknown types log an error and give an empty title, which DescriptionForEvent does
            // too.
            Logger.Error("PeCalendarService->TitleForEvent : invalid type: {0}", type);
            return "";
        }

        private string DescriptionForEvent(CalendarEventType type, DateTime date)
        {
            if (type == CalendarEventType.SUOpen)
            {
                return string.Format(AppResources.CalendarEventStatusUpdateOpen_Description, date);
            }
            else if (type == CalendarEventType.SUClose)
            {
                return string.Format(AppResources.CalendarEventStatusUpdateClose_Description, date);
            }
            Logger.Error("PeCalendarService->DescriptionForEvent : invalid type: {0}", type);
            return "";
        }

        /// <summary>
        /// For example, SUClose with a date in July gives a key ending in "_07-close".
        /// </summary>
        private string KeyForEvent(CalendarEventType type, DateTime date)
        {
            // yyyy_MM-open|close
            return $"{date:yyyy_MM}-{TYPE_ID_MAP[type]}";
        }

       
    }
}
