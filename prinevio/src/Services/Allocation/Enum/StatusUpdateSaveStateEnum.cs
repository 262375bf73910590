/*
 * Outcome codes for saving a status update: OK, or a specific error category.
 */
using System;

namespace prinevio.Sources.Services.Allocation.Enum
{
    public enum StatusUpdateSaveStateEnum
    {
        OK,
        ERR_INTERNAL,
        ERR_AUTH,
        ERR_SERVICE_CLOSED,
        ERR_UPDATE_ALREADY_DONE,
        ERR_DATA_INCOHERENCE,
        ERR_DATA_VALIDATION
    }
}
