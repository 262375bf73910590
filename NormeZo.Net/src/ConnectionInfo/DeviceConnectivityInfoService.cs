/*
 * Reports device network connectivity through the connectivity plugin's shared instance. It also
 * turns the plugin's change notifications into an event that fires only when the connected flag
 * actually flips. The constructor subscribes to plugin changes and records the starting state, and
 * each later notification is compared against that cached value. Type queries read the plugin's
 * current connection types on every call. The best type is the first entry of a fixed preference
 * list found in that set.
 */
using Plugin.Connectivity;
using Plugin.Connectivity.Abstractions;
using System.Collections.Generic;

namespace NormeZo.Net.ConnectionInfo
{
    public class DeviceConnectivityInfoService : IConnectivityInfoService
    {
        /// <summary>
        /// Empty result returned when the connection types cannot be read.
        /// </summary>
        static readonly ConnectionType[] NO_CONNECTIONS_AVAILABLE = new ConnectionType[] { };

        /// <summary>
        /// Order matters, because the first entry found is returned: with both WiFi and Cellular
        /// present the result is WiFi.
        /// </summary>
        static readonly ConnectionType[] _allConnectivityByPreferedOrder = new[]
        {
            ConnectionType.Desktop,
            ConnectionType.Wimax,
            ConnectionType.WiFi,
            ConnectionType.Cellular,
            ConnectionType.Other
        };

        /// <summary>
        /// Last connected state seen, so repeated notifications with an unchanged state raise
        /// nothing.
        /// </summary>
        private bool _isConnected;
        
        /// <summary>
        /// Starts as an empty delegate, so it can be invoked without a null check when nobody
        /// subscribed.
        /// </summary>
        public event System.Action IsConnectedChanged = () => { };

        public DeviceConnectivityInfoService()
        {
            CrossConnectivity.Current.ConnectivityChanged += HandleConnectivityChanged;
            _isConnected = CrossConnectivity.Current.IsConnected;
        }

        private void HandleConnectivityChanged(object sender, ConnectivityChangedEventArgs e)
        {
            var m_isConnected = CrossConnectivity.Current.IsConnected;
            if (m_isConnected != _isConnected)
            {
                _isConnected = m_isConnected;
                IsConnectedChanged();
            }
        }

        /// <summary>
        /// Each candidate rereads the types through FindConnectivity, so one call can read them up
        /// to five times. Returns null when none of the listed types is present, including when the
        /// read fails.
        /// </summary>
        public ConnectionType? GetBestAvailableConnectivityType()
        {
            foreach (var type in _allConnectivityByPreferedOrder)
            {
                if (FindConnectivity(type))
                {
                    return type;
                }
            }

            return null;
        }

        /// <summary>
        /// Returns the plugin's collection as is; any exception thrown while reading it gives an
        /// empty array instead.
        /// </summary>
        public IEnumerable<ConnectionType> GetAllAvailableConnectivityTypes()
        {
            try
            {
                return CrossConnectivity.Current.ConnectionTypes;
            }
            catch
            {
                // Cannot access connection types, have to assume there are none.
                return NO_CONNECTIONS_AVAILABLE;
            }
        }

        public bool IsConnected()
        {
            try
            {
                return CrossConnectivity.Current.IsConnected;
            }
            catch
            {
                // Cannot determine if connected, have to assume not.
                return false;
            }
        }

        private bool FindConnectivity(ConnectionType connectionType)
        {
            foreach (var t in GetAllAvailableConnectivityTypes())
            {
                if (t == connectionType)
                {
                    return true;
                }
            }
            return false;
        }
    }
}
