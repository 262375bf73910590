/*
 * Holds the inputs of a back-to-work simulation and derives the values that drive month selection
 * and the reduced-rate start. The month being simulated is the selected month when one is set,
 * otherwise the run date.
 */
using System;
using NormeZo.Utils.Extensions.Objects;

namespace prinevio.Sources.Model.BackToWorkSimulator
{
    public class BackToWorkSimulatorData : ISimulationCriteria, ISimulatorConfig
    {
        public double GrossDailyIncome { get; set; }
        public double GrossDailyAllocation { get; set; }
        public int AllocationRemainingDays { get; set; }
        public string CompensationTypeCode { get; set; }
        public DateTime? AllocationExpirationDate { get; set; }
        public DegressiveAllocationData DegressiveAllocation { get; set; }
        public double GrossIncome { get; set; }
        public DateTime? SelectedMonth { get; set; }
        public DateTime RunDate { get; set; }
        /// <summary>
        /// Month selection is offered only when degressive allocation data is present, which is the
        /// same test as IsAllocationDegressive.
        /// </summary>
        public bool EnableMonthSelection => DegressiveAllocation != null;
        /// <summary>
        /// Without an expiration date, the selectable range has no upper bound.
        /// </summary>
        public DateTime MonthSelectionMaxDate => AllocationExpirationDate ?? DateTime.MaxValue;
        public DateTime ReducedAllocationStartDate => DegressiveAllocation?.ReducedRateStartDate ?? default(DateTime);
        public bool IsAllocationDegressive => DegressiveAllocation != null;
        public DateTime TargetDate => SelectedMonth ?? RunDate;
        /// <summary>
        /// Compares month and year, so the same month number in another year is not the current
        /// month; with no selected month this is always true.
        /// </summary>
        public bool IsSimulationForCurrentMonth => AreInSameMonthAndYear(TargetDate, RunDate);

        public override int GetHashCode()
        {
            return this.GetGoodHashCode(GrossDailyIncome, GrossDailyAllocation,
                AllocationRemainingDays, CompensationTypeCode,
                AllocationExpirationDate, DegressiveAllocation, GrossIncome, SelectedMonth, RunDate);
        }

        private bool AreInSameMonthAndYear(DateTime date1, DateTime date2)
        {
            return date1.Month == date2.Month && date1.Year == date2.Year;
        }
    }
}
