using System;
using System.Collections.Generic;

namespace prinevio.Sources.Model.Agency.Data
{
    /// <summary>
    /// Liste d'objets OpeningTimes comprennant le jour de la semaine et la liste des plages horaires associées
    /// </summary>
    public class OpeningTimeByDay
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="day">Le jour de la semaine</param>
        /// <param name="openingTimes">Les plages horaires disponibles ce jour-là</param>
        public OpeningTimeByDay(DayOfWeek day, IEnumerable<OpeningTime> openingTimes)
        {
            // Day follows System.DayOfWeek, where Sunday is 0.
            Day = day;
            // The time slots are stored as given, not copied, and may be empty.
            OpeningTimes = openingTimes;
        }

        /// <summary>
        /// Le jour de la semaine
        /// </summary>
        public DayOfWeek Day { get; }

        /// <summary>
        /// Les plages horaires disponibles ce jour-là
        /// </summary>
        public IEnumerable<OpeningTime> OpeningTimes { get; }
    }
}
