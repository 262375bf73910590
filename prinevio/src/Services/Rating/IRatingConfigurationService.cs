namespace prinevio.Sources.Services.Rating
{
    /// <summary>
    /// Configures the rating prompt from remote config and from status-update events.
    /// </summary>
    public interface IRatingConfigurationService
    {
        void UpdateApplicationStoreUrlFromConfiguration();
        void TriggerStatusUpdateCompletedDone();
        /// <summary>
        /// Apply the key cloak properties to the rating library
        /// </summary>
        void Configure();
    }
}
