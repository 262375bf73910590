/*
 * View model for one status-update period in a calendar list. It tracks whether both the opening
 * and the closing event for the period are saved in the device calendar, exposes that as Checked,
 * and builds an accessibility label from it. The constructor starts an asynchronous calendar
 * lookup and then invokes the caller's callback. UpdateCalendar saves or removes the two events,
 * sets Checked, and invokes the callback again on success. Property-change notifications are
 * raised through MainThread.Invoke.
 */
using System;
using System.Globalization;
using System.Threading.Tasks;
using prinevio.Sources.Model;
using prinevio.Sources.Model.StatusUpdate.Data;
using prinevio.Sources.Services.StatusUpdate.Calendar;
using NormeZo.CrossDevice;
using NormeZo.LoggerFacade;
using NormeZo.Utils.Extensions.Objects;
using NormeZo.Utils.Extensions.Strings;
using NormeZo.Utils.Formaters;
using AppResources = prinevio.Sources.Res.AppResources;

namespace prinevio.Sources.Pages.StatusUpdate.Calendar.Model
{
	public class StatusUpdateManagedPeriod : PeModelBase
    {
        #region attributes
        /// <summary>
        /// Runs after the initial status lookup, whether it succeeded or failed, and after each
        /// successful UpdateCalendar. It may be null.
        /// </summary>
        private readonly Action _updateCallback;
        private readonly IStatusUpdateCalendarService _calendarService;

        private bool _checked;
        private static readonly ILogger Logger = Log.ForContext<StatusUpdateManagedPeriod>();

        #endregion

        #region Properties

        public StatusUpdatePeriodData Period { get; internal set; }

        public bool Checked
        {
            get => _checked;
            internal set
            {
                // Returning on an unchanged value avoids a redundant notification and a rebuild of
                // the accessible name.
                if (_checked == value)
                    return;

                _checked = value;
                MainThread.Invoke(() =>
                {
                    OnPropertyChanged(nameof(Checked));
                    UpdateAccessibleName(_checked);
                });
            }
        }

        public string MonthName => string.Format(AppResources.StatusUpdateCalendarMonthLabel, Period.StartDate).CapitalizeFirst();

        private string _accessibleName;
        public string AccessibleName
        {
            get => _accessibleName;
            internal set
            {
                if (value == _accessibleName) return;
                _accessibleName = value;
                Logger.Debug("Accessibility name Changed to " + _accessibleName);
                MainThread.Invoke(() => { OnPropertyChanged(nameof(AccessibleName)); });
            }
        }

        #endregion

        public StatusUpdateManagedPeriod(IStatusUpdateCalendarService calendarService,
                                         StatusUpdatePeriodData period, 
                                         Action updateCallback)
        {
            _calendarService = calendarService;
            _updateCallback = updateCallback;
            Period = period;

            // The callback runs once Checked reflects the saved calendar events.
            InitCheckedStatus();
        }

        /// <summary>
        /// The constructor calls this without awaiting, so it returns before Checked is known.
        /// Exceptions are caught here because an async void method has no task to carry them back
        /// to the constructor.
        /// </summary>
        private async void InitCheckedStatus()
        {
            try
            {
                await UpdateCheckedStatus();
            }
            catch (Exception e)
            {
                Logger.Error("StatusUpdateManagedPeriod->InitCheckedStatus : cannot read calendar : {0}", e.Message, e);
            }
            _updateCallback?.Invoke();
        }


        public async Task<bool> UpdateCalendar(bool isChecked)
        {
            // The label is set to the requested state before the calendar writes. The finally
            // block resets it to Checked, so after a failure it falls back to the stored state.
            UpdateAccessibleName(isChecked);

            try
            {
                if (isChecked)
                {
                    // SUOpen starts and ends on StartDate, while SUClose spans StartDate to
                    // EndDate. Both events are keyed by StartDate for removal and lookup.
                    await _calendarService.SaveStatusUpdateEvent(CalendarEventType.SUOpen, Period.StartDate, Period.StartDate);
                    await _calendarService.SaveStatusUpdateEvent(CalendarEventType.SUClose, Period.StartDate, Period.EndDate);
                }
                else
                {
                    await _calendarService.RemoveStatusUpdateEvent(CalendarEventType.SUOpen, Period.StartDate);
                    await _calendarService.RemoveStatusUpdateEvent(CalendarEventType.SUClose, Period.StartDate);
                }

                Checked = isChecked;
            }
            catch (Exception e)
            {
                Logger.Error("StatusUpdateManagedPeriod->UpdateCalendar : cannot update calendar : {0}", e.Message, e);
                // On failure the callback is skipped and Checked keeps its previous value.
                return false;
            }
            finally
            {
                UpdateAccessibleName(Checked);
            }

            _updateCallback?.Invoke();

            return true;
        }

        public async Task UpdateCheckedStatus()
        {
            var startSavedEvent = await _calendarService.IsEventSaved(CalendarEventType.SUOpen, Period.StartDate);
             var endSavedEvent = await _calendarService.IsEventSaved(CalendarEventType.SUClose, Period.StartDate);
            // Checked is true only when both events exist. For example, a saved SUOpen with a
            // missing SUClose gives false.
            Checked = startSavedEvent && endSavedEvent;

            UpdateAccessibleName(Checked);
        }

        public void UpdateAccessibleName(bool isChecked)
        {
            // Passes 1 when checked and 0 otherwise as the parameter of the accessible status
            // text.
            string checkedStatus = ParameterizedStringFormater.Format(AppResources.StatusUpdateCalendarMonthLabelAccessible, isChecked ? 1 : 0);

            AccessibleName = MonthName.Append(checkedStatus, "");
        }


        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;

            var other = (StatusUpdateManagedPeriod)obj;
            // Equality combines Period and Checked, matching the fields hashed in GetHashCode.
            return Period.Equals(other.Period) && Checked.Equals(other.Checked);
        }

        public override int GetHashCode() => this.GetGoodHashCode(Period, Checked);
    }
}
