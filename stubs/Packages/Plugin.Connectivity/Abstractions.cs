// Stand-in for Xam.Plugin.Connectivity: the connectivity interface, connection types and change
// event the project uses.
using System;
using System.Collections.Generic;

namespace Plugin.Connectivity.Abstractions
{
	public enum ConnectionType
	{
		Cellular,
		WiFi,
		Desktop,
		Wimax,
		Other
	}

	public class ConnectivityChangedEventArgs : EventArgs
	{
		public bool IsConnected { get; set; }
	}

	public interface IConnectivity
	{
		bool IsConnected { get; }

		IEnumerable<ConnectionType> ConnectionTypes { get; }

		event EventHandler<ConnectivityChangedEventArgs> ConnectivityChanged;
	}
}
