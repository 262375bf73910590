namespace SeldeTo.Connect.Services
{
    /// <summary>
    /// Enumeration that specifies the connection result
    /// </summary>
    public enum ConnectionResult
    {
        /// <summary>
        /// Connection has succeed
        /// </summary>
        SUCCEED,
        
        /// <summary>
        /// Connection has failed
        /// </summary>
        FAILED,
        
        /// <summary>
        /// Connection has been cancelled
        /// </summary>
        CANCELLED
    }
}
