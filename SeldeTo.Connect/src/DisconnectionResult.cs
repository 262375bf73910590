namespace SeldeTo.Connect
{
    /// <summary>
    /// Enumeration that specifies the disconnection result
    /// </summary>
    public enum DisconnectionResult
    {
        /// <summary>
        /// Disconnection has succeed
        /// </summary>
        SUCCEED,

        /// <summary>
        /// Disconnection has failed
        /// </summary>
        FAILED
    }
}
