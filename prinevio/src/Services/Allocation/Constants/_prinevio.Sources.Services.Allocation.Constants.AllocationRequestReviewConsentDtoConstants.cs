/*
 * String consent status codes for the allocation request review: processed, accepted and asked.
 */
namespace prinevio.Sources.Services.Allocation.Constants
{
    public static class AllocationRequestReviewConsentDtoConstants
    {
        public const string CODE_CONSENT_STATUS_PROCESSED = "DAL";
        public const string CODE_CONSENT_STATUS_ACCEPTED = "ACC";
        public const string CODE_CONSENT_STATUS_ASKED = "DMD";
    }
}
