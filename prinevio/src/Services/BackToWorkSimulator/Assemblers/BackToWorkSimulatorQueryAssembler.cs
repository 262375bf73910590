/*
 * Turns the simulator input model into the request DTO that is posted to the simulation service.
 * The base amounts, remaining days, compensation code and expiration date are always copied. The
 * degressive-allocation fields are filled only when the input has a degressive allocation;
 * otherwise they stay null, and the JSON leaves them out. A null input throws
 * InvalidOperationException before any mapping takes place.
 */
using prinevio.Sources.Model.BackToWorkSimulator;
using prinevio.Sources.Services.BackToWorkSimulator.Dto;
using System;

namespace prinevio.Sources.Services.BackToWorkSimulator.Assemblers
{
    public class BackToWorkSimulatorQueryAssembler : IBackToWorkSimulatorQueryAssembler
    {
        public BackToWorkSimulatorQueryDto ToDto(BackToWorkSimulatorData data)
        {
            if (data == null)
            {
                throw new InvalidOperationException("invalid null data");
            }
            var query = new BackToWorkSimulatorQueryDto
            {
                GrossDailyIncome = data.GrossDailyIncome,
                GrossDailyAllocation = data.GrossDailyAllocation,
                GrossIncome = data.GrossIncome,
                AllocationRemainingDays = data.AllocationRemainingDays,
                CompensationTypeCode = data.CompensationTypeCode,
                AllocationExpirationDate = data.AllocationExpirationDate
            };
            // Without a degressive allocation, this branch is skipped and all five fields below
            // stay null.
            if (data.DegressiveAllocation != null)
            {
                // Inside this branch the expression is always true.
                query.HasDegressiveAllocation = data.DegressiveAllocation != null;
                // The simulation date comes from TargetDate, while the reduced-rate check below
                // compares against RunDate.
                query.SimulationDate = data.TargetDate;
                query.IsReducedRateAllocation = EvaluateIfAllocationIsAtReducedRate(data);
                query.ReducedRateDailyAllocation = data.DegressiveAllocation?.ReducedRateDailyAllocation;
                query.ReducedRateStartDate = data.DegressiveAllocation?.ReducedRateStartDate;
            }

            return query;
        }

        /// <summary>
        /// Returns true only when the reduced-rate start is strictly earlier than RunDate, so a
        /// start date equal to RunDate gives false.
        /// </summary>
        private bool EvaluateIfAllocationIsAtReducedRate(BackToWorkSimulatorData data)
        {
            return data.DegressiveAllocation != null && data.DegressiveAllocation.ReducedRateStartDate < data.RunDate;
        }
    }
}
