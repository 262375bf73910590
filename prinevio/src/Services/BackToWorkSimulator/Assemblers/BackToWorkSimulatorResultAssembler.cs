/*
 * Maps the simulation service's response DTO onto the app's result model, copying the monthly
 * estimate and the three tax amounts; a null DTO throws InvalidOperationException.
 */
using prinevio.Sources.Model.BackToWorkSimulator;
using prinevio.Sources.Services.BackToWorkSimulator.Dto;
using System;

namespace prinevio.Sources.Services.BackToWorkSimulator.Assemblers
{
    public class BackToWorkSimulatorResultAssembler : IBackToWorkSimulatorResultAssembler
    {
        public BackToWorkSimulatorResult FromDto(BackToWorkSimulatorResultDto dto)
        {
            if (dto == null)
            {
                throw new InvalidOperationException("dto cannot be null");
            }
            return new BackToWorkSimulatorResult
            {
                GrossMonthlyAllocationEstimate = dto.MonthlyAllocation,
                AllocationRemainingDaysEstimate = (int?)dto.AllocationRemainingDaysEstimate,
                CrcTaxAmount = dto.CrcTaxAmount,
                CrdsTaxAmount = dto.CrdsTaxAmount,
                CsgTaxAmount = dto.CsgTaxAmount
            };
        }
    }
}
