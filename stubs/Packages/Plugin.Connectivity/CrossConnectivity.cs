// Stand-in for Xam.Plugin.Connectivity: CrossConnectivity.Current, the network state of the machine
// the stand-in phone runs on (System.Net.NetworkInformation).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.NetworkInformation;
using Plugin.Connectivity.Abstractions;

namespace Plugin.Connectivity
{
	public static class CrossConnectivity
	{
		static readonly Lazy<IConnectivity> _current = new Lazy<IConnectivity>(() => new MachineConnectivity());

		public static IConnectivity Current => _current.Value;
	}

	internal class MachineConnectivity : IConnectivity
	{
		public MachineConnectivity()
		{
			NetworkChange.NetworkAvailabilityChanged += (s, e) => OnChanged();
			NetworkChange.NetworkAddressChanged += (s, e) => OnChanged();
		}

		public event EventHandler<ConnectivityChangedEventArgs> ConnectivityChanged;

		public bool IsConnected => NetworkInterface.GetIsNetworkAvailable();

		// The types of the interfaces that are up, loopback and tunnels left out.
		public IEnumerable<ConnectionType> ConnectionTypes =>
			NetworkInterface.GetAllNetworkInterfaces()
				.Where(n => n.OperationalStatus == OperationalStatus.Up
					&& n.NetworkInterfaceType != NetworkInterfaceType.Loopback
					&& n.NetworkInterfaceType != NetworkInterfaceType.Tunnel)
				.Select(n => ToConnectionType(n.NetworkInterfaceType))
				.Distinct()
				.ToList();

		static ConnectionType ToConnectionType(NetworkInterfaceType type)
		{
			switch (type)
			{
				case NetworkInterfaceType.Ethernet:
				case NetworkInterfaceType.Ethernet3Megabit:
				case NetworkInterfaceType.FastEthernetFx:
				case NetworkInterfaceType.FastEthernetT:
				case NetworkInterfaceType.GigabitEthernet:
					return ConnectionType.Desktop;
				case NetworkInterfaceType.Wireless80211:
					return ConnectionType.WiFi;
				case NetworkInterfaceType.Wman:
					return ConnectionType.Wimax;
				case NetworkInterfaceType.Wwanpp:
				case NetworkInterfaceType.Wwanpp2:
					return ConnectionType.Cellular;
				default:
					return ConnectionType.Other;
			}
		}

		void OnChanged() => ConnectivityChanged?.Invoke(this, new ConnectivityChangedEventArgs { IsConnected = IsConnected });
	}
}
