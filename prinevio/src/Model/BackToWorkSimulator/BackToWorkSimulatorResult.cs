/*
 * Carries one simulation outcome: a monthly allocation estimate, an optional remaining-days
 * estimate and three tax amounts.
 */
namespace prinevio.Sources.Model.BackToWorkSimulator
{
    public class BackToWorkSimulatorResult
    {
        public double GrossMonthlyAllocationEstimate { get; set; }
        public int? AllocationRemainingDaysEstimate { get; set; }
        public double CrcTaxAmount { get; set; }
        public double CsgTaxAmount { get; set; }
        public double CrdsTaxAmount { get; set; }
    }
}
