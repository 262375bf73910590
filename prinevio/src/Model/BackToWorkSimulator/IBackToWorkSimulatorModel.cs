/*
 * Back to work simulation: InitializeNewSimulation takes compensation data and returns the
 * simulator config. The two setters record income and month criteria, and Simulate computes the
 * result asynchronously.
 */
using System;
using System.Threading.Tasks;
using prinevio.Sources.Model.Compensation;

namespace prinevio.Sources.Model.BackToWorkSimulator
{
    public interface IBackToWorkSimulatorModel
    {
        ISimulatorConfig InitializeNewSimulation(CompensationData data);
        void SetGrossMonthlyIncomeCriterion(double grossMonthlyIncome);
        void SetSelectedMonthCriterion(DateTime simulationDate);

        ISimulationCriteria SimulationCriteria { get; }
        Task<BackToWorkSimulatorResult> Simulate();
    }
}
