using System;
namespace prinevio.Sources.Model.Agency.Data
{
    /// <summary>
    /// Defines the data that represent an opening time
    /// </summary>
    public class OpeningTime
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="startTime">The start time</param>
        /// <param name="endTime">The end time, e.g: 00:00:00 for 23:59:59 included</param>
        /// <param name="isRdv">Whether it is rdv</param>
        public OpeningTime(TimeSpan startTime, TimeSpan endTime, bool isRdv)
        {
            // An EndTime of 00:00:00 means open until the end of the day, so EndTime can be less
            // than StartTime.
            StartTime = startTime;
            EndTime = endTime;
            // Marks slots that are open by appointment.
            IsRdv = isRdv;
        }

        /// <summary>
        /// The start time, e.g: 00:00:00 for midnight
        /// </summary>
        public TimeSpan StartTime { get; }

        /// <summary>
        /// The end time, e.g: 00:00:00 for 23:59:59 included
        /// </summary>
        public TimeSpan EndTime { get; }

        /// <summary>
        /// True if this represent an opening time with rdv
        /// </summary>
        public bool IsRdv { get; }
    }
}
