/*
 * Turns the appointment step's user actions into analytics calls on the injected proxy. Screen
 * views go through Screen, and taps or selections go through Event. Each key is the class name, a
 * dot and a camel-case action name, so every key is namespaced by this tracker. The
 * state-dependent methods choose the key for the current state, with None mapped to the loading
 * keys; the other methods always send one fixed key.
 */
using SeldeTo.Analytics;

namespace prinevio.Sources.Pages.Agent.AppointmentMaking.Pages.TimeSlotOrAgencyChoice
{
    public class TimeSlotOrAgencyChoicePageTracker : ITimeSlotOrAgencyChoicePageTracker
    {
        /// <summary>
        /// Example: Loading_PageLaunchedKey evaluates to
        /// "TimeSlotOrAgencyChoicePageTracker.loadingPageLaunched". The keys are public constants,
        /// so other code can refer to the same strings.
        /// </summary>
        public const string Loading_PageLaunchedKey = nameof(TimeSlotOrAgencyChoicePageTracker) + "." + "loadingPageLaunched";
        public const string Loading_GoBackClickedKey = nameof(TimeSlotOrAgencyChoicePageTracker) + "." + "loadingGoBackClicked";
        
        public const string AgencyChoice_PageLaunchedKey = nameof(TimeSlotOrAgencyChoicePageTracker) + "." + "agencyChoicePageLaunched";
        public const string AgencyChoice_GoBackClickedKey = nameof(TimeSlotOrAgencyChoicePageTracker) + "." + "agencyChoiceGoBackClicked";
        public const string AgencyChoice_AgencySelectedKey = nameof(TimeSlotOrAgencyChoicePageTracker) + "." + "agencyChoiceAgencySelected";

        public const string NoTimeSlotAvailable_PageLaunchedKey = nameof(TimeSlotOrAgencyChoicePageTracker) + "." + "noTimeSlotAvailablePageLaunched";
        public const string NoTimeSlotAvailable_GoBackClickedKey = nameof(TimeSlotOrAgencyChoicePageTracker) + "." + "noTimeSlotAvailableGoBackClicked";
        public const string NoTimeSlotAvailable_SendMailClickedKey = nameof(TimeSlotOrAgencyChoicePageTracker) + "." + "noTimeSlotAvailableSendMailClicked";
        public const string NoTimeSlotAvailable_EndClickedKey = nameof(TimeSlotOrAgencyChoicePageTracker) + "." + "noTimeSlotAvailableEndClicked";

        public const string TimeSlotChoice_PageLaunchedKey = nameof(TimeSlotOrAgencyChoicePageTracker) + "." + "timeSlotChoicePageLaunched";
        public const string TimeSlotChoice_GoBackClickedKey = nameof(TimeSlotOrAgencyChoicePageTracker) + "." + "timeSlotChoiceGoBackClicked";
        public const string TimeSlotChoice_DaySelectedKey = nameof(TimeSlotOrAgencyChoicePageTracker) + "." + "timeSlotChoiceDaySelected";
        public const string TimeSlotChoice_TimeSelectedKey = nameof(TimeSlotOrAgencyChoicePageTracker) + "." + "timeSlotChoiceTimeSelected";
        private readonly IAnalyticsProxy _proxy;

        public TimeSlotOrAgencyChoicePageTracker(IAnalyticsProxy proxy)
        {
            this._proxy = proxy;
        }
        
        /// <summary>
        /// Reads PageState from the view model at call time, so it should be called after the new
        /// state is set. A state outside the four cases sends nothing, because the switch has no
        /// default.
        /// </summary>
        public void PageLaunched(ITimeSlotOrAgencyChoiceViewModel viewModel)
        {
            switch (viewModel.PageState)
            {
                case TimeSlotOrAgencyChoicePageState.None:
                    _proxy.Screen(Loading_PageLaunchedKey);
                    break;
                case TimeSlotOrAgencyChoicePageState.AgencyChoice:
                    // Only the agency-choice screen sends an extra value, which is the view
                    // model's agency count.
                    _proxy.Screen(AgencyChoice_PageLaunchedKey, viewModel.AgencyCount);
                    break;
                case TimeSlotOrAgencyChoicePageState.NoTimeSlotAvailable:
                    _proxy.Screen(NoTimeSlotAvailable_PageLaunchedKey);
                    break;
                case TimeSlotOrAgencyChoicePageState.TimeSlotChoice:
                    _proxy.Screen(TimeSlotChoice_PageLaunchedKey);
                    break;
            }
        }

        /// <summary>
        /// Takes the state directly rather than the view model, so the caller decides which screen
        /// a back tap is counted against. None counts as a back tap from the loading screen.
        /// </summary>
        public void GoBackClicked(TimeSlotOrAgencyChoicePageState state)
        {
            switch (state)
            {
                case TimeSlotOrAgencyChoicePageState.None:
                    _proxy.Event(Loading_GoBackClickedKey);
                    break;
                case TimeSlotOrAgencyChoicePageState.AgencyChoice:
                    _proxy.Event(AgencyChoice_GoBackClickedKey);
                    break;
                case TimeSlotOrAgencyChoicePageState.NoTimeSlotAvailable:
                    _proxy.Event(NoTimeSlotAvailable_GoBackClickedKey);
                    break;
                case TimeSlotOrAgencyChoicePageState.TimeSlotChoice:
                    _proxy.Event(TimeSlotChoice_GoBackClickedKey);
                    break;
            }
        }

        /// <summary>
        /// These methods take no arguments, so the agency, day or time picked is not recorded, only
        /// that a choice was made.
        /// </summary>
        public void AgencySelected()
        {
            _proxy.Event(AgencyChoice_AgencySelectedKey);
        }

        public void SendMailClicked()
        {
            _proxy.Event(NoTimeSlotAvailable_SendMailClickedKey);
        }

        public void EndClicked()
        {
            _proxy.Event(NoTimeSlotAvailable_EndClickedKey);
        }

        public void DaySelected()
        {
            _proxy.Event(TimeSlotChoice_DaySelectedKey);
        }

        public void TimeSelected()
        {
            _proxy.Event(TimeSlotChoice_TimeSelectedKey);
        }
    }
}
