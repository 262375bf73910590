namespace prinevio.Sources.Services.StatusUpdate.Commons.Enum
{
    /// <summary>
    /// Numbers line up with BrasabexStatusUpdateState, so UPDATE, DONE and CLOSE match across both
    /// enums.
    /// </summary>
    public enum StatusUpdateUpdatedStatusDto
    {
        UNKNOWN = -1,
        UPDATE = 1,
        DONE = 3,
        CLOSE = 4
    }
}
