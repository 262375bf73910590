using Plugin.Connectivity.Abstractions;
using System.Collections.Generic;

namespace NormeZo.Net.ConnectionInfo
{
    /// <summary>
    /// Gives the device's network state and notifies listeners when connectivity changes.
    /// </summary>
    public interface IConnectivityInfoService
    {
        /// <summary>
        /// Gets the best available connectivity type or null if no connection is available.
        /// </summary>
        ConnectionType? GetBestAvailableConnectivityType();

        /// <summary>
        /// Gets all available connectivity types.
        /// </summary>
        IEnumerable<ConnectionType> GetAllAvailableConnectivityTypes();

        /// <summary>
        /// Gets if the device currently has a network connection or not.
        /// </summary>
        bool IsConnected();

        /// <summary>
        /// Event raised every time device network connectivity changes.
        /// </summary>
        event System.Action IsConnectedChanged;
    }
}
