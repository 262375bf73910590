/*
 * Holds weekday time ranges for one agency and serves for both regular and appointment hours. Each
 * day, keyed "lun" through "ven", is a list of strings, and only Monday to Friday exist.
 * AgenciesConverter copies at most the first four entries of each list into numbered slots and
 * skips a null day.
 */
using System.Collections.Generic;

namespace prinevio.Sources.Services.Database.Synchronizer.Dto
{
    public class AgencyHourDto
    {
        /// <summary>
        /// Constructeur
        /// </summary>
        public AgencyHourDto()
        {
        }

        [Newtonsoft.Json.JsonProperty(PropertyName = "lun")]
        public List<string> Monday
        {
            get;
            set;
        }

        [Newtonsoft.Json.JsonProperty(PropertyName = "mar")]
        public List<string> Tuesday
        {
            get;
            set;
        }

        [Newtonsoft.Json.JsonProperty(PropertyName = "mer")]
        public List<string> Wednesday
        {
            get;
            set;
        }

        [Newtonsoft.Json.JsonProperty(PropertyName = "jeu")]
        public List<string> Thursday
        {
            get;
            set;
        }

        [Newtonsoft.Json.JsonProperty(PropertyName = "ven")]
        public List<string> Friday
        {
            get;
            set;
        }
    }
}
