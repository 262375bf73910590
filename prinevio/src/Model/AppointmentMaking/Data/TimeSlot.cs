/*
 * A bookable slot: start time, duration, sub-activity and optional agency.
 */
using System;

namespace prinevio.Sources.Model.AppointmentMaking.Data
{
    public class TimeSlot
    {
        public Guid Id { get; }
        public DateTime DateTime { get; }
        public int Duration { get; }
        public long IdSubActivity { get; }
        public string IdAgency { get; }

        public TimeSlot(DateTime dateTime, int duration, long idSubActivity, string idAgency = null)
        {
            // A fresh Guid is made for each instance, so two slots built from identical values
            // still have different Ids.
            Id = Guid.NewGuid();
            DateTime = dateTime;
            Duration = duration;
            IdSubActivity = idSubActivity;
            IdAgency = idAgency;
        }
    }
}
