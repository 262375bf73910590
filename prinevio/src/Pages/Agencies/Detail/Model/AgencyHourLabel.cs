/*
 * Plain data holder with three settable strings, Day, Hour and MeetingHour, and no behaviour.
 */
using SQLite.Net.Attributes;

namespace prinevio.Sources.Pages.Agencies.Detail.Model
{
    public class AgencyHourLabel
    {
        public AgencyHourLabel()
        {
        }

        public string Day { get; set; }
        public string Hour { get; set; }
        public string MeetingHour { get; set; }
    }
}
