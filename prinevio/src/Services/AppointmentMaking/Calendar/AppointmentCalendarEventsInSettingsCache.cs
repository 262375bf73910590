/*
 * Keeps a map from an appointment's event key to the id of the calendar event created for it,
 * stored as one JSON string under a single settings key. The dictionary is read from settings
 * lazily on first access. Every change that really alters it calls Commit on a DelayedCommit,
 * which later runs Save to write the whole dictionary back. A failed save logs the error and
 * commits again.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Plugin.Settings.Abstractions;
using prinevio.Sources.Utils;
using NormeZo.LoggerFacade;
using NormeZo.Time.Timer;

namespace prinevio.Sources.Services.AppointmentMaking.Calendar
{
    public class AppointmentCalendarEventsInSettingsCache : IAppointmentCalendarEventsCache
    {
        internal static string CALENDAR_SAVED_APPOINTMENTS_SETTINGS_KEY = "CalendarSavedAppointments";

        private static readonly ILogger Logger = Log.ForContext<AppointmentCalendarEventsInSettingsCache>();
        private readonly ISettings _settings;
        private readonly DelayedCommit _settingsSaver;
        private readonly Lazy<Dictionary<string, string>> _lazyAppointmentsCache;

        internal Dictionary<string, string> AppointmentsCache => _lazyAppointmentsCache.Value;

        public AppointmentCalendarEventsInSettingsCache(ISettings settings, ITimerFactory timerFactory)
        {
            _settings = settings;
            _settingsSaver = new DelayedCommit(Save, 300, timerFactory.Create());
            // Settings are not read until AppointmentsCache is first used.
            _lazyAppointmentsCache = new Lazy<Dictionary<string, string>>(InitSavedAppointmentsCache);
        }

        public string Retrieve(string eventKey)
        {
            // A missing key leaves result at its default, so unknown keys return null.
            AppointmentsCache.TryGetValue(eventKey, out var result);

            return result;
        }

        public void Remove(string eventKey)
        {
            // Commits only when a key was actually removed.
            if (AppointmentsCache.Remove(eventKey))
            {
                _settingsSaver.Commit();
            }
        }

        public void Set(string eventKey, string editedEventId)
        {
            // Adds new keys and overwrites changed ids, but skips the commit when the stored id is
            // already equal, so unchanged calls cause no save.
            if (!AppointmentsCache.ContainsKey(eventKey))
            {
                AppointmentsCache.Add(eventKey, editedEventId);
                _settingsSaver.Commit();
            }
            else if (AppointmentsCache[eventKey] != editedEventId)
            {
                AppointmentsCache[eventKey] = editedEventId;
                _settingsSaver.Commit();
            }
        }

        private Dictionary<string, string> InitSavedAppointmentsCache()
        {
            var savedValue = _settings.GetValueOrDefault<string>(CALENDAR_SAVED_APPOINTMENTS_SETTINGS_KEY, null);

            // With nothing stored yet, the cache starts empty.
            if (string.IsNullOrEmpty(savedValue))
            {
                return new Dictionary<string, string>();
            }

            return JsonConvert.DeserializeObject<Dictionary<string, string>>(savedValue);
        }

        private Task Save()
        {
            try
            {
                var settingsValue = JsonConvert.SerializeObject(AppointmentsCache);

                _settings.AddOrUpdateValue(CALENDAR_SAVED_APPOINTMENTS_SETTINGS_KEY, settingsValue);
            }
            catch (Exception e)
            {
                // Committing again makes the save run on a later attempt instead of dropping the
                // change.
                Logger.Error("PeCalendarService->Save : cannot save settings, reschedule for next commit : {0}", e.Message, e);
                _settingsSaver.Commit();
            }

            return Task.FromResult(0);
        }
    }
}
