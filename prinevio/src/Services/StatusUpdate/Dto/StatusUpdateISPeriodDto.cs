/*
 * Carries one worked period of a status-update declaration to and from JSON through
 * Newtonsoft.Json. The JsonProperty attributes sit on the private fields, so the named JSON keys
 * bind to those fields, and each public property only reads or writes its field without checks. A
 * key absent from incoming JSON leaves its int at 0 and Employer at null.
 */
using Newtonsoft.Json;

namespace prinevio.Sources.Services.StatusUpdate.Dto
{
    public class StatusUpdateISPeriodDto
    {
        [JsonProperty("jourDebut")]
        private int _start;

        [JsonProperty("jourFin")]
        private int _end;

        [JsonProperty("heures")]
        private int _workedHours;

        [JsonProperty("cachets")]
        private int _cachetNumber;

        [JsonProperty("remuneration")]
        private int _salary;

        [JsonProperty("employeur")]
        private string _employer;

        /// <summary>
        /// The empty constructor gives Newtonsoft a parameterless way to build the object before it
        /// fills the fields.
        /// </summary>
        public StatusUpdateISPeriodDto()
        {

        }

        public int Start
        {
            get { return _start; }

            set
            {
                _start = value;
            }
        }

        public int End
        {
            get { return _end; }

            set
            {
                _end = value;
            }
        }

        public int WorkedHours
        {
            get { return _workedHours; }

            set
            {
                _workedHours = value;
            }
        }

        public int CachetNumber
        {
            get { return _cachetNumber; }

            set
            {
                _cachetNumber = value;
            }
        }

        public int Salary
        {
            get { return _salary; }

            set
            {
                _salary = value;
            }
        }

        public string Employer
        {
            get { return _employer; }

            set
            {
                _employer = value;
            }
        }
    }
}
