/*
 * Holds the state of one back-to-work simulation. InitializeNewSimulation seeds a
 * BackToWorkSimulatorData from the user's compensation data, the Set methods add the user's
 * inputs, and Simulate sends the data to the service. That single data object is returned as
 * ISimulatorConfig and also exposed as SimulationCriteria, so both views see later changes. The
 * Set methods and Simulate all need InitializeNewSimulation to have run first.
 */
using System;
using System.Threading.Tasks;
using prinevio.Sources.Model.Compensation;
using prinevio.Sources.Services.BackToWorkSimulator;
using NormeZo.LoggerFacade;
using NormeZo.Time.NodaTime;

namespace prinevio.Sources.Model.BackToWorkSimulator
{
    public class BackToWorkSimulatorModel : PeModelBase, IBackToWorkSimulatorModel
    {
        private readonly IBackToWorkSimulatorService _service;
        internal BackToWorkSimulatorData SimulatorData { get; set; }

        public BackToWorkSimulatorModel(IBackToWorkSimulatorService service)
        {
            _service = service;
        }

        public ISimulatorConfig InitializeNewSimulation(CompensationData compensationData)
        {
            // Null compensation data is logged and turned into an InvalidOperationException
            // instead of building a partial simulation.
            if (compensationData == null)
            {
                Logger.Error($"No compensation Data for user. Simulation should only be accessible when connected.");
                throw new InvalidOperationException("null compensation");
            }

            SimulatorData = new BackToWorkSimulatorData
            {
                GrossDailyIncome = compensationData.DailySalary,
                GrossDailyAllocation = compensationData.DailyAllocation,
                AllocationRemainingDays = compensationData.RemainingDuration,
                CompensationTypeCode = compensationData.CompensationTypeCode,
                AllocationExpirationDate = compensationData.CompensationExpirationDate,
            };

            // The degressive block is added only when the flag is set; otherwise
            // DegressiveAllocation keeps its default.
            if (compensationData.HasDegressiveCompensation)
            {
                SimulatorData.DegressiveAllocation = new DegressiveAllocationData
                {
                    ReducedRateStartDate = compensationData.ReducedCompensationStartDate,
                    ReducedRateDailyAllocation = compensationData.ReducedDailyCompensation
                };
            }

            return SimulatorData;
        }

        public void SetGrossMonthlyIncomeCriterion(double grossMonthlyIncome)
        {
            SimulatorData.GrossIncome = grossMonthlyIncome;
            // Stamps today's date from CurrentClock, time removed, each time an income is entered.
            SimulatorData.RunDate = CurrentClock.Now.Date;
        }

        public void SetSelectedMonthCriterion(DateTime selectedMonth)
        {
            // Always set day selection to 1 as current month is not supported by the services. And this way we ensure that all the contributions are fully simulated.
            SimulatorData.SelectedMonth = new DateTime(selectedMonth.Year, selectedMonth.Month, 1);
        }

        public async Task<BackToWorkSimulatorResult> Simulate()
        {
            try
            {
                // Errors are logged and rethrown with a bare throw, which keeps the original stack
                // trace for the caller.
                return await _service.BackToWorkSimulator(SimulatorData);
            }
            catch (Exception e)
            {
                Logger.Error($"Simulation Failed", e);
                throw;
            }
        }

        public ISimulationCriteria SimulationCriteria => SimulatorData;

        private static readonly ILogger Logger = Log.ForContext<BackToWorkSimulatorModel>();
    }
}
