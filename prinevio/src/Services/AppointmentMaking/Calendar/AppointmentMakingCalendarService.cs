/*
 * Keeps device calendar events in step with appointments. Each appointment or request maps to a
 * key built from its start minute and a three-letter type code, and a cache maps that key to the
 * device event id. Adding reuses the cached event when it still exists, editing it in place, and
 * otherwise creates one in the default calendar, all under the calendar permission; removal looks
 * the id up, deletes the event and drops the cache entry.
 */
using System;
using System.Threading.Tasks;
using Plugin.Permissions.Abstractions;
using prinevio.Sources.Model.AppointmentMaking.Data;
using prinevio.Sources.Pages.Agent.AppointmentMaking.Pages.AppointmentTypeChoice;
using NormeZo.Calendar;
using NormeZo.CrossDevice.Composers;
using NormeZo.LoggerFacade;
using NormeZo.Permissions;
using NormeZo.Utils.Converters;

namespace prinevio.Sources.Services.AppointmentMaking.Calendar
{
	public class AppointmentMakingCalendarService : IAppointmentMakingCalendarService
	{
		private static readonly ILogger Logger = Log.ForContext<AppointmentMakingCalendarService>();

		/// <summary>
		/// Codes used as the suffix of cache keys, so a phone and an agency appointment at the same
		/// minute get distinct keys.
		/// </summary>
		private static readonly Mapper<AppointmentType, string> ShortTypeMapper = new Mapper<AppointmentType, string> {
			{ AppointmentType.None, "XXX" },
			{ AppointmentType.Phone, "PHO" },
			{ AppointmentType.Agency, "AGE" },
			{ AppointmentType.Visio, "VIS" }
		};

		private readonly ICalendarService _calendarService;
		private readonly IFluentPermissionsService _permissionsService;
		private readonly IAppointmentCalendarEventBuilder _eventBuilder;
		private readonly IAppointmentCalendarEventsCache _savedAppointmentsCalendarCache;

		public AppointmentMakingCalendarService(
			ICalendarService calendarService,
			IFluentPermissionsService permissionsService,
			IAppointmentCalendarEventBuilder eventBuilder,
			IAppointmentCalendarEventsCache savedAppointmentsCalendarCache
		)
		{
			_calendarService = calendarService;
			_permissionsService = permissionsService;
			_eventBuilder = eventBuilder;
			_savedAppointmentsCalendarCache = savedAppointmentsCalendarCache;
		}

		/// <summary>
		/// Both AddToCalendar overloads use the same key scheme, so a request and an appointment
		/// with the same start and type target the same cache entry and thus the same device event.
		/// </summary>
		public Task<bool> AddToCalendar(Appointment appointment)
		{
			var preparedEvent= _eventBuilder.BuildFromAppointment(appointment);
			var key = KeyForEvent(appointment);
			return AddEventToDefaultCalendar(preparedEvent, key);
		}

		public Task<bool> AddToCalendar(AppointmentRequest appointmentRequest)
		{
			var preparedEvent = _eventBuilder.BuildFromAppointmentRequest(appointmentRequest);
			var key = KeyForEvent(appointmentRequest);
			return AddEventToDefaultCalendar(preparedEvent, key);
		}

		/// <summary>
		/// Returns false when no id is cached. The cache entry is removed even if the device
		/// deletion fails.
		/// </summary>
		public async Task<bool> RemoveFromCalendar(Appointment appointment)
		{
			var deletionSucceeded = false;
			var eventKey = KeyForEvent(appointment);
			var eventId = _savedAppointmentsCalendarCache.Retrieve(eventKey);
			if (eventId != null) {
				deletionSucceeded = await RemoveEventFromDeviceCalendar(eventId);
				_savedAppointmentsCalendarCache.Remove(eventKey);
			}
			return deletionSucceeded;
		}

		internal async Task<bool> AddEventToDefaultCalendar(PreparedCalendarEvent preparedEvent, string cacheKey)
		{
			CalendarEvent addedCalendarEvent = null;
			// Inside the permission action, a cached and still retrievable event is edited; if
			// there is none or the edit fails, a new event is added.
			await _permissionsService.Do(async () => {
				addedCalendarEvent = await RetrieveEvent(cacheKey);
				if (addedCalendarEvent != null)
				{
					Logger.Warn("AddEventToDefaultCalendar : event with key={0} already exists. Editing it", addedCalendarEvent);
					addedCalendarEvent = await EditDeviceCalendarEvent(addedCalendarEvent.Id, preparedEvent);
				}
				if (addedCalendarEvent == null)
				{
					addedCalendarEvent = await AddEventToDeviceCalendar(preparedEvent);
				}
			}).With(Permission.Calendar).Execute();
			// addedCalendarEvent is still null when both edit and add failed; the key is then
			// removed so no stale id stays cached.
			if (addedCalendarEvent == null)
			{
				_savedAppointmentsCalendarCache.Remove(cacheKey);
			}
			else
			{
				_savedAppointmentsCalendarCache.Set(cacheKey, addedCalendarEvent.Id);
			}
			return addedCalendarEvent != null;
		}

		/// <summary>
		/// Returns null both when the key has no cached id and when the device lookup fails.
		/// </summary>
		private async Task<CalendarEvent> RetrieveEvent(string eventKey)
		{
			var eventId = _savedAppointmentsCalendarCache.Retrieve(eventKey);
			if (eventId == null)
			{
				return null;
			}
			return await GetDeviceCalendarEvent(eventId);
		}

		private string KeyForEvent(AppointmentRequest appointmentRequest)
		{
			return KeyForEvent(appointmentRequest.StartDateTime, appointmentRequest.Type);
		}

		private string KeyForEvent(Appointment appointment)
		{
			return KeyForEvent(appointment.StartDateTime, appointment.Type);
		}

		/// <summary>
		/// Minute precision: a phone appointment starting at 14:05 gives a key of the form
		/// yyyy_MM_ddT14_05-PHO with the date digits filled in.
		/// </summary>
		private string KeyForEvent(DateTime startDate, AppointmentType appointmentType)
		{
			return $"{startDate:yyyy_MM_ddTHH_mm}-{ShortTypeMapper.To(appointmentType)}";
		}

		/// <summary>
		/// Errors are logged as warnings and turned into a null result, so callers fall back to
		/// creating a new event.
		/// </summary>
		private async Task<CalendarEvent> GetDeviceCalendarEvent(string eventId)
		{
			try {
				return await _calendarService.GetCalendarEventById(eventId);
			} catch (Exception exception) {
				Logger.Warn("Cannot get calendar event (id: {0})", eventId, exception);
			}
			return null;
		}

		/// <summary>
		/// Any failure, including while fetching the default calendar, is logged and returns null.
		/// </summary>
		private async Task<CalendarEvent> AddEventToDeviceCalendar(PreparedCalendarEvent preparedEvent)
		{
			try {
				var defaultCalendar = await _calendarService.GetDefaultDeviceCalendar();
				var eventAdded = await _calendarService.AddCalendarEvent(
					defaultCalendar.Id,
					preparedEvent.Title,
					preparedEvent.Description,
					preparedEvent.StartDate,
					preparedEvent.EndDate,
					preparedEvent.Location
				);
				return eventAdded;
			} catch (Exception exception) {
				Logger.Error("Cannot add event to calendar", exception);
			}
			return null;
		}

		/// <summary>
		/// Returns null on failure, which makes AddEventToDefaultCalendar add a fresh event
		/// instead.
		/// </summary>
		private async Task<CalendarEvent> EditDeviceCalendarEvent(string calendarEventId, PreparedCalendarEvent calendarEvent)
		{
			CalendarEvent editedEvent = null;
			try {
				editedEvent = await _calendarService.EditCalendarEvent(
				calendarEventId,
				calendarEvent.Title,
				calendarEvent.Description,
				calendarEvent.StartDate,
				calendarEvent.EndDate,
				calendarEvent.Location);
			} catch (Exception exception) {
				Logger.Warn("Cannot edit calendar event (id: {0})", calendarEventId, exception);
			}
			return editedEvent;
		}

		/// <summary>
		/// Reports false only when the calendar service throws.
		/// </summary>
		private async Task<bool> RemoveEventFromDeviceCalendar(string eventId)
		{
			try {
				await _calendarService.RemoveCalendarEvent(eventId);
			} catch (Exception exception) {
				Logger.Error("Cannot remove event from calendar", exception);
				return false;
			}
			return true;
		}


	}
}
