/*
 * Splits a compensation duration into a full-rate part and a reduced-rate part.
 */
namespace prinevio.Sources.Model.AllocationRequest
{
    public class FullRateDegressiveCompensation
    {
        public int FullRateDuration { get; set; }
        public int ReducedRateDuration { get; set; }
    }
}
