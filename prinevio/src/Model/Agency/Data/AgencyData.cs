using System;
using System.Collections.Generic;
using System.Linq;
using prinevio.Sources.Model.Agency.Enum;
using Xamarin.Forms.Internals;

namespace prinevio.Sources.Model.Agency.Data
{
    /// <summary>
    /// Defines the data that represent an agency
    /// </summary>
    public class AgencyData
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public AgencyData()
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="type">Type</param>
        /// <param name="name">The name</param>
        /// <param name="safirCode">The safir Code</param>
        /// <param name="addressLines">The address lines</param>
        /// <param name="distance">The distance in Kmeters from a given search position</param>
        /// <param name="latitude">The latitude</param>
        /// <param name="longitude">The longitude</param>
        /// <param name="openingTimeByDays">The opening times by day of week</param>
        public AgencyData(AgencyType type, string name, string safirCode, IEnumerable<string> addressLines, double? distance, double? latitude, double? longitude, IEnumerable<OpeningTimeByDay> openingTimeByDays)
        {
            Type = type;
            Name = name;
            SafirCode = safirCode;
            AddressLines = addressLines;
            // Distance and coordinates are nullable and may be absent. Distance is in kilometres
            // from the search position.
            Distance = distance;
            Latitude = latitude;
            Longitude = longitude;
            // The sequences are stored as given, not copied, so later changes to the source are
            // visible through this object.
            OpeningTimeByDays = openingTimeByDays;
        }

        /// <summary>
        /// Agency type
        /// </summary>
        public AgencyType Type { get; }

        /// <summary>
        /// Name
        /// </summary>
        public string Name { get; }

        /// <summary>
        /// SafirCode
        /// </summary>
        public string SafirCode { get; }

        /// <summary>
        /// The address lines
        /// </summary>
        public IEnumerable<string> AddressLines { get; }

        /// <summary>
        /// The distance in Kmeters from a given search position
        /// </summary>
        public double? Distance { get; }

        /// <summary>
        /// The latitude
        /// </summary>
        public double? Latitude { get; }

        /// <summary>
        /// The longitude
        /// </summary>
        public double? Longitude { get; }

        /// <summary>
        /// Liste d'objets OpeningTimes comprennant le jour de la semaine et la liste des plages horaires associées
        /// </summary>
        public IEnumerable<OpeningTimeByDay> OpeningTimeByDays { get; }
    }
}
