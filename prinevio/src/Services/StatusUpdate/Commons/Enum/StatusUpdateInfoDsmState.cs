namespace prinevio.Sources.Services.StatusUpdate.Commons.Enum
{
    /// <summary>
    /// Status update validation / check state
    /// </summary>
    public enum StatusUpdateInfoDsmState
    {
        // ReSharper disable InconsistentNaming
        OK = 0,
        /// <summary>
        /// Values are server codes; the gaps (4 to 6 and 9) are meaningful, so never renumber.
        /// </summary>
        TECHNICAL_ERROR = 1,
        ERR_AUTH = 2,
        ERR_SERVICE_CLOSED = 3,
        /// <summary>
        /// Same code space as StatusUpdateSaveStateDto, where 7 and 8 are not used.
        /// </summary>
        ERR_UPDATE_NOT_DONE = 7,
        ERR_NO_INFO = 8,
        ERR_MIGRATED_ACCOUNT = 10,
        ERR_TOO_MANY_ATTEMPT = 11
        // ReSharper restore InconsistentNaming
    }
}
