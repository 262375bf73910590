/*
 * Result codes for saving a status update: zero means success and every other value names one kind
 * of failure.
 */
namespace prinevio.Sources.Model.StatusUpdate.Data
{
    public enum StatusUpdateSaveState
    {
        OK = 0,

        ERR_INTERNAL = 1,
        ERR_AUTH = 2,
        ERR_SERVICE_CLOSED = 3,
        ERR_UPDATE_ALREADY_DONE = 4,
        ERR_DATA_INCOHERENCE = 5,
        ERR_DATA_VALIDATION = 6,
        ERR_STATUS_UPDATE_IMPOSSIBLE = 7,
        ERR_MIGRATED_ACCOUNT = 8,
        ERR_TOO_MANY_ATTEMPT = 9
    }
}
