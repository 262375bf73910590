/*
 * Groups an agency's time slots. HasAvailableTimeSlot is true when at least one slot is present.
 */
using System.Collections.Generic;
using System.Linq;

namespace prinevio.Sources.Model.AppointmentMaking.Data
{
    public class Planning
    {
        public AgencyInfo Agency { get; }
        public List<TimeSlot> TimeSlots { get; }
        public bool HasAvailableTimeSlot => TimeSlots.Any();

        public Planning(List<TimeSlot> timeSlots, AgencyInfo agency = null)
        {
            Agency = agency;
            // A null list is replaced by an empty one, so HasAvailableTimeSlot returns false
            // instead of throwing.
            TimeSlots = timeSlots ?? new List<TimeSlot>();
        }
    }
}
