namespace SeldeTo.Connect.Configuration
{
    using System;
    using System.ComponentModel;

    /// <summary>
    /// Component in charge to take care of the state of the configuration
    /// </summary>
    public interface IConnectionConfigurationService
    {
        /// <summary>
        /// Event triggered when when the configuration data changes
        /// </summary>
        event PropertyChangedEventHandler ConfigurationChanged;
        
        /// <summary>
        /// Event triggered when the connection configuration changes
        /// </summary>
        event Action IsConnectionEnabledChanged;

        /// <summary>
        /// Specify if the connection feature is available
        /// </summary>
        bool IsConnectionEnabled { get; }
    }
}
