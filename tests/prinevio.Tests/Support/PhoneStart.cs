using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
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

		/// <param name="data">the data folder of an earlier start, to start again on it (a new one when null)</param>
		/// <param name="intent">what the launcher starts the activity with (a link or a notification)</param>
		public PhoneStart(string name, string data = null, Intent intent = null)
		{
			Data = StandIn.Phone.Program.UseDataFolder(data ?? Path.Combine(Path.GetTempPath(), "prinevio-" + name + "-" + Guid.NewGuid().ToString("N")));
			_servers = BackendServer.Start(phoneData: Data);
			// Forms keeps its animation ticker once made: a new phone ticks on its own UI loop.
			Ticker.SetDefault(null);
			Phone = StandIn.Phone.Program.Boot(intent);
			if (Phone == null)
				_servers.Dispose();
			Assert.True(Phone != null, "the app's part of the stand-in phone (stubs/Device/App) is off");
		}

		public StandInPhone Phone { get; }

		/// <summary>
		/// The phone's data folder.
		/// </summary>
		public string Data { get; }

		/// <summary>
		/// From the first launch: skips the onboarding, signs in as the seeded job seeker and chooses the
		/// fingerprint; returns Home's screen.
		/// </summary>
		public string SignIn()
		{
			Phone.Do("tap Passer");
			Phone.Do("wait 3");
			Phone.Do("tap Se connecter");
			Phone.Do("wait 3");
			Phone.Do("tap Utiliser mon empreinte");
			var screen = Phone.Do("wait 3");
			Assert.True(screen.Contains("> HomePage") && screen.Contains("Camille MARTIN") && !screen.Contains("[Se connecter]"), screen);
			return screen;
		}

		/// <summary>
		/// A first launch (cold, see ColdStart) that skips the onboarding; returns its data folder, to
		/// start again on.
		/// </summary>
		public static string SkipOnboarding(string name)
		{
			var data = Path.Combine(Path.GetTempPath(), "prinevio-" + name + "-" + Guid.NewGuid().ToString("N"));
			ColdStart(data, "tap Passer\nwait 2");
			return data;
		}

		/// <summary>
		/// A start of the phone as its own program on a data folder, as Android starts an app whose process
		/// is gone (nothing of this process carries over); runs the commands and returns what the phone printed.
		/// </summary>
		public static string ColdStart(string data, string commands, string arguments = "")
		{
			var info = new ProcessStartInfo(Path.Combine(AppContext.BaseDirectory, "prinevio.Device"), $"--data \"{data}\" {arguments}") { RedirectStandardInput = true, RedirectStandardOutput = true };
			using (var phone = Process.Start(info))
			{
				phone.StandardInput.Write(commands + "\nquit\n");
				phone.StandardInput.Close();
				var output = phone.StandardOutput.ReadToEndAsync();
				if (!phone.WaitForExit(120000))
					phone.Kill(true);
				return output.Result;
			}
		}

		/// <summary>
		/// The file the phone's PDF viewer opened, from the screen that shows it.
		/// </summary>
		public static string ViewedPdf(string screen)
		{
			var line = screen.Split('\n').FirstOrDefault(l => l.StartsWith("pdf viewer: "));
			Assert.True(line != null, screen);
			return line.Substring("pdf viewer: ".Length);
		}

		public void Dispose()
		{
			Phone.Dispose();
			_servers.Dispose();
		}
	}
}
