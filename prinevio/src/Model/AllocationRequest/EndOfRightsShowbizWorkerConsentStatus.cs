/*
 * Consent states, listed on one line; UNKNOWN is first and so the zero default.
 */
namespace prinevio.Sources.Model.AllocationRequest
{
    public enum EndOfRightsShowbizWorkerConsentStatus
    {
        UNKNOWN, ACCEPTED, ASKED, PROCESSED
    }
}
