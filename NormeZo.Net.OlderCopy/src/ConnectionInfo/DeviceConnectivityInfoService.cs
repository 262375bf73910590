using System;
using System.Collections.Generic;
using Plugin.Connectivity.Abstractions;
using NormeZo.Net.ConnectionInfo;
using Plugin.Connectivity;

namespace NormeZo.Net.ConnectionInfo
{
	/// <summary>
	/// Wraps the connectivity plugin so callers can ask for the best connection, list all
	/// connections, and learn when the connected state flips.
	/// </summary>
	public class DeviceConnectivityInfoService : IConnectivityInfoService
	{
		private static readonly ConnectionType[] NO_CONNECTIONS_AVAILABLE = new ConnectionType[0];

		// preferred connectivity by order WiFi -> Cellular -> Desktop -> Unknown -> Other -> None
		private static readonly ConnectionType[] _allConnectivityByPreferedOrder =
		{
			ConnectionType.WiFi, 
			ConnectionType.Cellular,
			ConnectionType.Desktop,
			ConnectionType.Unknown,
			ConnectionType.Other
		};

		private bool _isConnected;

		/// <summary>
		/// Starts with an empty delegate so it can be raised without a null check.
		/// </summary>
		public event Action IsConnectedChanged = delegate() { };

		public DeviceConnectivityInfoService()
		{
			// Subscribes before reading the current state, so a change between the two steps still
			// reaches the handler.
			CrossConnectivity.Current.ConnectivityChanged += HandleConnectivityChanged;
			_isConnected = CrossConnectivity.Current.IsConnected;
		}

		private void HandleConnectivityChanged(object sender, ConnectivityChangedEventArgs e)
		{
			var isConnected = CrossConnectivity.Current.IsConnected;
			// Fires only on a real flip of the connected state, not on every plugin change such as
			// WiFi to cellular while still online.
			if (isConnected != _isConnected)
			{
				_isConnected = isConnected;
				IsConnectedChanged();
			}
		}

		/// Get's the best available connection type
		/// Returns the type of the best connection or null if there is no connection
		public ConnectionType? GetBestAvailableConnectivityType()
		{
			// The first type in preference order that is present wins; None is never returned, so
			// no connection gives null.
			foreach (var conType in _allConnectivityByPreferedOrder)
			{
				if (FindConnectivity(conType))
					return conType;
			}
			return null;
		}

		public IEnumerable<ConnectionType> GetAllAvailableConnectivityTypes()
		{
			try
			{
				// some specific LG phones are crashing here, looks like a plugin bug
				return CrossConnectivity.Current.ConnectionTypes;
			}
			catch
			{
				// A failing plugin call is treated as no connection rather than passed to the
				// caller.
				return NO_CONNECTIONS_AVAILABLE;
			}
		}

		public bool IsConnected()
		{
			try
			{
				// some specific LG phones are crashing here, looks like a plugin bug
				return CrossConnectivity.Current.IsConnected;
			}
			catch
			{
				return false;
			}
		}

		private bool FindConnectivity(ConnectionType connectionType)
		{
			// Queries the plugin again for every preferred type, so one lookup of the best type
			// can make up to five plugin calls.
			var allConnectionTypes = GetAllAvailableConnectivityTypes();

			foreach (var t in allConnectionTypes)
			{
				if (t == connectionType)
					return true;
			}
			return false;
		}
	}
}
