/*
 * Holds the reduced-rate allocation data for a simulation; GetHashCode combines both properties
 * through the GetGoodHashCode extension.
 */
using System;
using NormeZo.Utils.Extensions.Objects;

namespace prinevio.Sources.Model.BackToWorkSimulator
{
    public class DegressiveAllocationData
    {
        public double ReducedRateDailyAllocation { get; set; }
        public DateTime ReducedRateStartDate { get; set; }


        public override int GetHashCode()
        {
            return this.GetGoodHashCode(ReducedRateDailyAllocation,
                ReducedRateStartDate);
        }
    }
}
