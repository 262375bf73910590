/*
 * Turns one day's date and time slots into display data for the day view: a capitalized weekday,
 * day and month label, a colour that reflects how many slots are available, the day-selection
 * command, and an observable list of slot view models that share one time-selection command.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using NormeZo.Utils.Collections;
using NormeZo.Utils.Extensions.Strings;
using prinevio.Sources.Model.AppointmentMaking.Data;

namespace prinevio.Sources.Pages.Agent.AppointmentMaking.Pages.TimeSlotOrAgencyChoice.TimeSlotChoice.Components
{
    public class DaySlotViewModel
    {
        #region Constants

        private const string AVAILABLE_SLOT_COLOR = "#6CBE45";
        private const string FEW_SLOT_AVAILABILITY_COLOR = "#FFAE29";

        #endregion Constants

        #region Propeties

        public string FormatedDate { get; }

        public string AvailabilityColor { get; }

        public ICommand SelectDayCommand { get; }

        public ObservableList<TimeSlotViewModel> TimeSlotViewModels { get; }

        #endregion Propeties

        #region Constructor

        public DaySlotViewModel(
            DateTime date,
            List<TimeSlot> timeSlots,
            ICommand selectDayCommand,
            ICommand selectTimeCommand)
        {
            FormatedDate = string.Format("{0:dddd dd MMMM}", date).CapitalizeFirst();
            // More than one slot gives the available colour, while one slot, none, or a null list
            // gives the few-slots colour, because a null Count makes the comparison false.
            AvailabilityColor = timeSlots?.Count > 1 ? AVAILABLE_SLOT_COLOR : FEW_SLOT_AVAILABILITY_COLOR;
            SelectDayCommand = selectDayCommand;
            TimeSlotViewModels = CreateTimeSlotViewModels(timeSlots, selectTimeCommand);
        }

        #endregion

        #region Private Methods

        private ObservableList<TimeSlotViewModel> CreateTimeSlotViewModels(
            IEnumerable<TimeSlot> timeSlots,
            ICommand selectTimeCommand)
        {
            var observableList = new ObservableList<TimeSlotViewModel>();

            // Each slot becomes a TimeSlotViewModel, in input order, built with the shared
            // selectTimeCommand and false as its third argument.
            observableList.AddRange(timeSlots?.Select(timeSlot =>
            {
                return new TimeSlotViewModel(timeSlot, selectTimeCommand, false);
            }).ToList());

            return observableList;
        }

        #endregion
    }
}
