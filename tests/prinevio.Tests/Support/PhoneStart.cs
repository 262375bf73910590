using System;
using System.IO;
using StandIn.Backend;
using StandIn.Phone;
using Xamarin.Forms.Internals;
using Xunit;

namespace prinevio.Tests.Support
{
	/// <summary>
	/// The start as `dotnet run --project stubs/Device` does it, in-process: a fresh data folder, the
	/// stand-in servers, then the phone with the app on it.
	/// The phone and servers are one per process: a test using this goes in [Collection("Phone")].
	/// </summary>
	public sealed class PhoneStart : IDisposable
	{
		readonly IDisposable _servers;

		public PhoneStart(string name)
		{
			StandIn.Phone.Program.UseDataFolder(Path.Combine(Path.GetTempPath(), "prinevio-" + name + "-" + Guid.NewGuid().ToString("N")));
			_servers = BackendServer.Start();
			// Forms keeps its animation ticker once made: a new phone ticks on its own UI loop.
			Ticker.SetDefault(null);
			Phone = StandIn.Phone.Program.Boot();
			if (Phone == null)
				_servers.Dispose();
			Assert.True(Phone != null, "the app's part of the stand-in phone (stubs/Device/App) is off");
		}

		public StandInPhone Phone { get; }

		public void Dispose()
		{
			Phone.Dispose();
			_servers.Dispose();
		}
	}
}
