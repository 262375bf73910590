/*
 * Integer eligibility codes for allocation requests: 0 unknown, 1 eligible to restart, 2 eligible
 * to creation, 3 not eligible.
 */
namespace prinevio.Sources.Services.Allocation.Constants
{
    public static class AllocationRequestEligibilityDtoConstants
    {
        public const int CODE_ELIGIBILITY_UNKOWN = 0;
        public const int CODE_ELIGIBLE_TO_RESTART = 1;
        public const int CODE_ELIGIBLE_TO_CREATION = 2;
        public const int CODE_NOT_ELIGIBLE = 3;
    }
}
