using System.Collections.Generic;
using Plugin.Connectivity.Abstractions;

namespace NormeZo.Net.ConnectionInfo
{
    /// <summary>
    /// Connectivity info service
    /// </summary>
    public interface IConnectivityInfoService
    {
        /// <summary>
        /// Gets the default best available connectivity type.
        /// </summary>
        ConnectionType? GetBestAvailableConnectivityType();

        /// <summary>
        /// Get all available <see cref="ConnectionType" />
        /// </summary>
        IEnumerable<ConnectionType> GetAllAvailableConnectivityTypes();

        /// <summary>
        /// Determines whether there is a connection
        /// </summary>
        bool IsConnected();
        
        /// <summary>
        /// Event inform that IsConnected has changed
        /// </summary>
        event System.Action IsConnectedChanged;
    }
}
