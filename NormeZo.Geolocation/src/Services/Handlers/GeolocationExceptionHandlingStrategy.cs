namespace NormeZo.Geolocation.Services.Handlers
{
    /// <summary>
    /// What to do after a failed position request.
    /// </summary>
    public enum GeolocationExceptionHandlingStrategy
    {
        /// <summary>
        /// Give up without a position.
        /// </summary>
        Ignore,

        /// <summary>
        /// Ask for the position again.
        /// </summary>
        Retry,

        /// <summary>
        /// The user was sent to the settings to allow or turn on the location.
        /// </summary>
        UserActionNeeded
    }
}
