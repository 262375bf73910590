/*
 * Mutable totals for the activities step; Clone gives copies that share no state, since every
 * field is a value type.
 */
using System;

namespace prinevio.Sources.Model.EnrichedActualization.Data
{
    public class MyActivitiesIndicators : ICloneable
    {
        public double TotalSalary { get; set; }
        public int TotalWorkedHoursCount { get; set; }
        public int FeesCount { get; set; }
        public int WorkedHoursCount { get; set; }

        public MyActivitiesIndicators()
        {
            // Starts at -1 rather than 0 and stays there unless a DTO supplies a salary; see
            // MyActivitiesStatement.CopyFromIndicators.
            TotalSalary = -1;
            TotalWorkedHoursCount = 0;
            FeesCount = 0;
            WorkedHoursCount = 0;
        }


        public object Clone()
        {
            return new MyActivitiesIndicators
            {
                TotalSalary = TotalSalary,
                FeesCount = FeesCount,
                TotalWorkedHoursCount = TotalWorkedHoursCount,
                WorkedHoursCount = WorkedHoursCount
            };
        }
    }
}
