/*
 * Builds the day-grouped list of bookable time slots for the appointment flow and handles picking
 * a day or a time. Init fills DaySlotViewModels from the manager's planning, and each day view
 * model receives the day and time commands. Picking a time marks the slot selected, reports it to
 * the tracker, saves it on the manager, waits, navigates to the comment page and then clears the
 * mark. The wait is injectable through the second constructor.
 */
using Autofac;
using prinevio.Sources;
using prinevio.Sources.Model.AppointmentMaking;
using prinevio.Sources.Model.AppointmentMaking.Data;
using prinevio.Sources.Model.Session;
using prinevio.Sources.Pages.Agent.AppointmentMaking.Pages.TimeSlotOrAgencyChoice.TimeSlotChoice;
using prinevio.Sources.Pages.Agent.AppointmentMaking.Pages.TimeSlotOrAgencyChoice.TimeSlotChoice.Components;
using prinevio.Sources.Services.Authenticated;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using NormeZo.Utils.Collections;
using NormeZo.Utils.Commands;
using Xamarin.Forms;

namespace prinevio.Sources.Pages.Agent.AppointmentMaking.Pages.TimeSlotOrAgencyChoice.TimeSlotChoice
{
    public class TimeSlotChoiceViewModel : PeViewModelBase, ITimeSlotChoiceViewModel
    {
        private readonly IAppointmentMakingManager _manager;
        private readonly ITimeSlotOrAgencyChoicePageTracker _tracker;
        /// <summary>
        /// Awaited between saving the slot and navigating; the four-argument constructor supplies
        /// the 250 ms WaitDelay, and the other lets a caller pass any delay.
        /// </summary>
        private readonly Func<Task> _waitDelay;

        private ObservableList<DaySlotViewModel> _daySlotViewModels;

        public TimeSlotChoiceViewModel(
            ISessionManager session,
            ILoginNavigationService navigationService,
            IAppointmentMakingManager manager,
            ITimeSlotOrAgencyChoicePageTracker tracker
        ) : this(session, navigationService, manager, tracker, WaitDelay)
        { }

        public TimeSlotChoiceViewModel(
            ISessionManager session,
            ILoginNavigationService navigationService,
            IAppointmentMakingManager manager,
            ITimeSlotOrAgencyChoicePageTracker tracker,
            Func<Task> waitDelay
        ) : base(session, navigationService)
        {
            _manager = manager;
            _tracker = tracker;
            _waitDelay = waitDelay;
        }

        public void Init()
        {
            DaySlotViewModels = CreateDaySlotViewModels();
        }

        static async Task WaitDelay() => await Task.Delay(250);

        internal ObservableList<DaySlotViewModel> CreateDaySlotViewModels()
        {
            var returnValue = new ObservableList<DaySlotViewModel>();
            // Without a planning or an available slot the result is an empty list, not null, so
            // UpdateTimeSelection can still iterate it.
            if (_manager.HasPlanning)
            {
                if (_manager.Planning.HasAvailableTimeSlot)
                {
                    // Slots are sorted by full date-time before grouping, so days and the times
                    // within each day come out in order: slots at day2 10:00, day1 14:00 and day1
                    // 9:00 give day1 [9:00, 14:00] then day2 [10:00].
                    var dayViewModels = _manager.Planning.TimeSlots.OrderBy(timeSlot => timeSlot.DateTime)
                        .GroupBy(timeSlot => timeSlot.DateTime.Date)
                        .Select(daySlot => new DaySlotViewModel(daySlot.Key, daySlot.ToList(), SelectDayCommand, SelectTimeCommand))
                        .ToList();
                    returnValue.AddRange(dayViewModels);
                }
            }
            return returnValue;
        }

        private void UpdateTimeSelection(TimeSlot timeSlot, bool isSelected)
        {
            DaySlotViewModels.ForEach(daySlotViewModel =>
            {
                // Slots are matched by Id on every day, so the same slot is updated wherever it
                // appears.
                for (int i = daySlotViewModel.TimeSlotViewModels.Count - 1; i >= 0; i--)
                {
                    var time = daySlotViewModel.TimeSlotViewModels[i];
                    if (time.TimeSlot.Id == timeSlot.Id)
                    {
                        time.IsSelected = isSelected;
                        // Removing and reinserting the same item at index i makes the observable
                        // list report a change at that position, so bound views pick up the new
                        // IsSelected value.
                        daySlotViewModel.TimeSlotViewModels.RemoveAt(i);
                        daySlotViewModel.TimeSlotViewModels.Insert(i, time);
                    }
                }
            });
        }

        internal ICommand SelectDayCommand => new ExclusiveCommand(() => _tracker.DaySelected());

        /// <summary>
        /// The order matters: the slot is shown selected and saved before the wait and navigation,
        /// and the mark is cleared only after navigation returns.
        /// </summary>
        internal ICommand SelectTimeCommand => new ExclusiveCommand<TimeSlot>(async timeSlot =>
        {
            UpdateTimeSelection(timeSlot, true);
            _tracker.TimeSelected();
            _manager.SaveTimeSlot(timeSlot);
            await _waitDelay();
            await NavigationService.NavigateTo("CommentAppointmentPage");
            UpdateTimeSelection(timeSlot, false);
        });



        public ObservableList<DaySlotViewModel> DaySlotViewModels
        {
            get => _daySlotViewModels;
            private set
            {
                // Compares references, so assigning the same list instance raises no notification.
                if (value == _daySlotViewModels) return;
                _daySlotViewModels = value;
                RaisePropertyChanged();
            }
        }
    }
}
