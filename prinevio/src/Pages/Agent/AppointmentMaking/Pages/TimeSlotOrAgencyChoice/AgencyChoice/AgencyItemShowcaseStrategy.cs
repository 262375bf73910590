/*
 * Picks which agencies to highlight in an agency list. The constructor takes the date of each
 * planning's first time slot, keeps the earliest of them, and turns highlighting on only when the
 * agencies do not all share that day. ShouldShowcase then flags plannings whose first slot falls
 * on that earliest day.
 */
namespace prinevio.Sources.Pages.Agent.AppointmentMaking.Pages.TimeSlotOrAgencyChoice.AgencyChoice
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using prinevio.Sources.Model.AppointmentMaking.Data;

    public class AgencyItemShowcaseStrategy
    {
        internal DateTime EarliestAppointmentDay { get; set; }
        internal bool CanShowcaseAgencies { get; set; }

        public AgencyItemShowcaseStrategy(IEnumerable<Planning> agenciesPlannings)
        {
            // Any exception, such as Min on an empty list or First on a planning with no time
            // slots, turns highlighting off for every agency.
            try
            {
                // The list is built once so that Min and the same-day check read the same dates.
                List<DateTime> earliestAppointmentDayPerAgency = EarliestAppointmentDayPerAgency(agenciesPlannings).ToList();
                EarliestAppointmentDay = earliestAppointmentDayPerAgency.Min();
                // Example: first days Mon, Mon and Wed give Mon as earliest, and highlighting is
                // on. If all are Mon, no agency stands out, so it stays off.
                CanShowcaseAgencies = !AllAgenciesEarliestAppointmentStartSameDay(earliestAppointmentDayPerAgency, EarliestAppointmentDay);
            }
            catch (Exception)
            {
                CanShowcaseAgencies = false;
            }
        }

        public bool ShouldShowcase(Planning agencyPlanning)
        {
            if (CanShowcaseAgencies)
            {
                // A planning reporting no available slot returns false before its TimeSlots are
                // read.
                return agencyPlanning.HasAvailableTimeSlot ? agencyPlanning.TimeSlots.First().DateTime.Date == EarliestAppointmentDay : false;
            }

            return false;
        }

        private static IEnumerable<DateTime> EarliestAppointmentDayPerAgency(IEnumerable<Planning> agenciesPlannings)
        {
            return agenciesPlannings.Select(p => p.TimeSlots.First().DateTime.Date);
        }

        private static bool AllAgenciesEarliestAppointmentStartSameDay(IEnumerable<DateTime> earliestAppointmentDayPerAgency, DateTime startDay)
        {
            return earliestAppointmentDayPerAgency.All(date => date == startDay);
        }
    }
}
