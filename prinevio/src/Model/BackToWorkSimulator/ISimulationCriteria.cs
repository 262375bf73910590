/*
 * Read-only simulation inputs: daily income and allocation, gross income, whether the allocation
 * is degressive, the run and target dates, and a current-month flag.
 */
using System;

namespace prinevio.Sources.Model.BackToWorkSimulator
{
    public interface ISimulationCriteria
    {
        double GrossDailyIncome { get; }
        double GrossDailyAllocation { get; }
        double GrossIncome { get; }
        bool IsAllocationDegressive { get; }
        DateTime RunDate { get; }
        DateTime TargetDate { get; }
        bool IsSimulationForCurrentMonth { get; }
    }
}
