namespace SeldeTo.Core.Services.Platform
{
    /// <summary>
    /// Default configuration contract that uses simple platform configuration.
    /// </summary>
    abstract class IPlatformConfigurationContract : IPlatformConfiguration
    {
        protected IPlatformConfigurationContract()
        {
        }

        /// <summary>
        /// A null ID is used as the repository key for every configuration built on this base.
        /// </summary>
        public string ID { get { return null; } }
    }
}
