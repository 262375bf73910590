/*
 * Simulator limits: whether a month can be chosen, the latest selectable month, and when the
 * reduced allocation starts.
 */
using System;

namespace prinevio.Sources.Model.BackToWorkSimulator
{
    public interface ISimulatorConfig
    {
        bool EnableMonthSelection { get; }
        DateTime MonthSelectionMaxDate { get; }
        DateTime ReducedAllocationStartDate { get; }
    }
}
