// Stand-in for the phone as a person holds it (the start: dotnet run --project stubs/Device): it names
// and prints the phone's data folder, starts the stand-in servers on loopback, starts the app's activity
// (as the launcher would, with a link or a notification when given), prints the screen and then reads
// one command a line from standard input - typed at the prompt or piped from a file - printing the
// screen after each, until quit or the end of the input.
//   dotnet run --project stubs/Device -- [--data FOLDER] [--deny PERMISSION]... [--location LAT,LON] [--notification ID] [LINK]
// (PERMISSION: a Plugin.Permissions permission, or Notification for the app's notifications in the phone's settings)
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using NormeZo.CrossDevice.Settings;
using Plugin.Permissions;
using Plugin.Permissions.Abstractions;
using StandIn.Backend;
using StandIns;

namespace StandIn.Phone
{
	public static partial class Program
	{
		public static int Main(string[] args)
		{
			string data = null, link = null;
			int? notification = null;
			for (var i = 0; i < args.Length; i++)
			{
				if (args[i] == "--data" && i + 1 < args.Length)
					data = args[++i];
				else if (args[i] == "--deny" && i + 1 < args.Length && args[i + 1].Equals("Notification", StringComparison.OrdinalIgnoreCase))
				{
					DeviceSettingsService.NotificationsAllowed = false;
					i++;
				}
				else if (args[i] == "--deny" && i + 1 < args.Length && Enum.TryParse<Permission>(args[i + 1], true, out var permission))
				{
					PermissionsImplementation.Statuses[permission] = PermissionStatus.Denied;
					i++;
				}
				else if (args[i] == "--location" && i + 1 < args.Length && args[i + 1].Split(',') is var at && at.Length == 2
					&& double.TryParse(at[0], NumberStyles.Float, CultureInfo.InvariantCulture, out var latitude)
					&& double.TryParse(at[1], NumberStyles.Float, CultureInfo.InvariantCulture, out var longitude))
				{
					Hardware.Location = (latitude, longitude);
					i++;
				}
				else if (args[i] == "--notification" && i + 1 < args.Length && int.TryParse(args[i + 1], out var id))
				{
					notification = id;
					i++;
				}
				else if (!args[i].StartsWith("--"))
					link = args[i];
				else
				{
					Console.Error.WriteLine("usage: [--data FOLDER] [--deny PERMISSION]... [--location LAT,LON] [--notification ID] [LINK]");
					return 2;
				}
			}

			var screen = Console.Out;
			data = UseDataFolder(data);
			screen.WriteLine("stand-in phone; data folder: " + data);
			// What the app writes to the console goes to the phone's log (Android's logcat), not to its screen.
			var logcat = new StreamWriter(Path.Combine(data, "logcat.txt"), true) { AutoFlush = true };
			Console.SetOut(logcat);

			using (var servers = BackendServer.Start(phoneData: data))
			{
				screen.WriteLine("stand-in servers: " + BackendServer.BaseUrl + ", " + BackendServer.PlainBaseUrl);
				var phone = Boot(new Intent { Data = link != null ? new Uri(link) : null, NotificationId = notification });
				if (phone == null)
				{
					Console.Error.WriteLine("The app is not built into the stand-in phone yet (stubs/Device/App is off).");
					return 1;
				}
				using (phone)
				{
					screen.Write(phone.Screen());
					while (!phone.Closed)
					{
						if (!Console.IsInputRedirected)
							screen.Write("> ");
						var command = Console.ReadLine();
						if (command == null)
							break;
						if (Console.IsInputRedirected)
							screen.WriteLine("> " + command);
						screen.Write(phone.Do(command));
					}
				}
				servers.StopAsync().GetAwaiter().GetResult();
			}
			return 0;
		}

		/// <summary>
		/// The phone's data folder (settings, secure storage, files, calendar, temp storage): the folder
		/// given, else a new one under the temporary folder; the stand-ins find it in PRINEVIO_DATA.
		/// </summary>
		public static string UseDataFolder(string folder = null)
		{
			folder = Path.GetFullPath(folder ?? Path.Combine(Path.GetTempPath(), "prinevio-phone-" + DateTime.Now.ToString("yyyyMMdd-HHmmss-fff", CultureInfo.InvariantCulture)));
			Directory.CreateDirectory(folder);
			Environment.SetEnvironmentVariable(DataFolder.VARIABLE, folder);
			return folder;
		}

		/// <summary>
		/// Starts the app's activity on a new phone (the stand-in servers must already run); null while
		/// the app's part is off.
		/// </summary>
		public static StandInPhone Boot(Intent intent = null)
		{
			FormsActivity activity = null;
			CreateActivity(ref activity);
			return activity == null ? null : StandInPhone.Start(activity, intent);
		}

		/// <summary>
		/// The app's activity (App/MainActivity.cs).
		/// </summary>
		static partial void CreateActivity(ref FormsActivity activity);
	}
}
