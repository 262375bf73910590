/*
 * Holds one worked period read from the service's JSON: start and end, hours, cachets, pay and
 * employer. The JSON names come from the JsonProperty attributes on the private fields. Each
 * public property only forwards to its field, with no checks or conversion.
 */
using Newtonsoft.Json;

namespace prinevio.Sources.Services.StatusUpdate.Commons.Dto
{
    public class StatusUpdateISPeriodDto
    {
        /// <summary>
        /// Start and end are plain ints with no date converter, unlike the DateTime fields of
        /// StatusUpdateMonthlyCaseDeclarationDto.
        /// </summary>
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

        /// <summary>
        /// Employer is the only text field. A missing key leaves it null, whereas a missing numeric
        /// key leaves 0.
        /// </summary>
        [JsonProperty("employeur")]
        private string _employer;

        public int Start
        {
            get
            {
                return _start;
            }
            set
            {
                _start = value;
            }
        }

        public int End
        {
            get
            {
                return _end;
            }
            set
            {
                _end = value;
            }
        }

        public int WorkedHours
        {
            get
            {
                return _workedHours;
            }
            set
            {
                _workedHours = value;
            }
        }

        public int CachetNumber
        {
            get
            {
                return _cachetNumber;
            }
            set
            {
                _cachetNumber = value;
            }
        }

        public int Salary
        {
            get
            {
                return _salary;
            }
            set
            {
                _salary = value;
            }
        }

        public string Employer
        {
            get
            {
                return _employer;
            }
            set
            {
                _employer = value;
            }
        }
    }
}
