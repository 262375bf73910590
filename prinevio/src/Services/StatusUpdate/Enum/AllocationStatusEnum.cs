namespace prinevio.Sources.Services.StatusUpdate.Enum
{
    /// <summary>
    /// Status of the allocation service call. OK does not guarantee that any data came back.
    /// </summary>
    public enum AllocationStatusEnum
    {
        /// <summary>
        /// nominal state, doesn't mean that this service has sent data
        /// </summary>
        OK,

        /// <summary>
        /// to use when an internal error occurs
        /// </summary>
        ERR_INTERNAL,

        /// <summary>
        /// to use when user is not authenticated (access forbidden)
        /// </summary>
        ERR_AUTH
    }
}
