// Stand-in for the phone's hardware and system services behind the package stand-ins and platform
// classes: the fingerprint sensor (Plugin.Fingerprint: a biometric prompt on the screen), the photo
// gallery (Plugin.Media: a dialog asking for the path of an image file), the vibration motor
// (Plugin.Vibrate: a line on the screen), the geocoder (Xamarin.Forms.Maps: addresses and positions of
// the places the stand-in servers know, from their data file), the notification shade (local
// notifications shown) and the other apps the app starts; with the app built in (App/AppHardware.cs)
// also the document scanner's camera and the location services. Permissions are as
// Plugin.Permissions' statuses say, the phone's place as Location says (the program sets both from
// its command line).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.Json;
using System.Threading.Tasks;
using NormeZo.LocalNotifications.Data;
using NormeZo.LocalNotifications.Services;
using Plugin.Fingerprint;
using Plugin.Fingerprint.Abstractions;
using Plugin.Media;
using Plugin.Vibrate;
using StandIns;
using Xamarin.Forms.Maps;

namespace StandIn.Phone
{
	static partial class Hardware
	{
		/// <summary>
		/// Where the phone is (latitude, longitude), from the command line; null: location services off.
		/// </summary>
		public static (double Latitude, double Longitude)? Location { get; set; }

		const string Touch = "Touch the sensor";
		const string OtherFinger = "Another finger";

		static Action<LocalNotificationData> _notificationShown;
		static EventHandler<string> _appStarted;

		public static void Install(StandInPhone phone)
		{
			FingerprintImplementation.Sensor = request =>
			{
				var result = new TaskCompletionSource<FingerprintAuthenticationResult>();
				phone.Ask("biometric prompt", request.Title, request.Reason, null, (button, _) => result.SetResult(new FingerprintAuthenticationResult
				{
					Status = button == Touch ? FingerprintAuthenticationResultStatus.Succeeded
						: button == OtherFinger ? FingerprintAuthenticationResultStatus.Failed
						: FingerprintAuthenticationResultStatus.Canceled
				}), Touch, OtherFinger, request.CancelTitle ?? "Cancel");
				return result.Task;
			};
			MediaImplementation.Gallery = () => AskFile(phone, "gallery", "Choose a photo");
			VibrateImplementation.Motor = duration => phone.Event("vibration: " + duration.TotalMilliseconds + " ms");
			Geocoder.PositionsForAddress = address => Task.FromResult(Places.Where(p => Mentions(address, p)).Select(p => p.Position));
			Geocoder.AddressesForPosition = position => Task.FromResult(Places.Where(p => p.Town != null)
				.OrderBy(p => Math.Pow(p.Position.Latitude - position.Latitude, 2) + Math.Pow(p.Position.Longitude - position.Longitude, 2))
				.Take(1).Select(p => p.PostCode + " " + p.Town));
			NativeLocalNotifications.Shown += _notificationShown = notification => phone.Event("notification shown: " + notification.Title);
			ExternalApps.Started += _appStarted = (sender, line) => phone.Event(line);
			InstallApp(phone);
		}

		/// <summary>
		/// The app's part (App/): the hardware behind the stand-ins of the app's libraries.
		/// </summary>
		static partial void InstallApp(StandInPhone phone);

		static partial void UninstallApp();

		public static void Uninstall(StandInPhone phone)
		{
			FingerprintImplementation.Sensor = null;
			MediaImplementation.Gallery = null;
			VibrateImplementation.Motor = null;
			Geocoder.PositionsForAddress = null;
			Geocoder.AddressesForPosition = null;
			NativeLocalNotifications.Shown -= _notificationShown;
			ExternalApps.Started -= _appStarted;
			UninstallApp();
		}

		/// <summary>
		/// A dialog of the phone asking for a file on this machine: its full path, or null when the user
		/// cancels or names no existing file.
		/// </summary>
		public static Task<string> AskFile(StandInPhone phone, string kind, string title, string what = "an image file")
		{
			var result = new TaskCompletionSource<string>();
			phone.Ask(kind, title, "Type the path of " + what + " on this machine, then answer OK.", "file", (button, text) =>
			{
				var path = string.IsNullOrWhiteSpace(text) ? null : Path.GetFullPath(text.Trim());
				if (button == "OK" && path != null && !File.Exists(path))
				{
					phone.Event("?? no file " + path);
					path = null;
				}
				result.SetResult(button == "OK" ? path : null);
			}, "OK", "Cancel");
			return result.Task;
		}

		sealed class Place
		{
			public string Town;
			public string PostCode;
			public string County;
			public Position Position;
		}

		static List<Place> _places;

		/// <summary>
		/// The towns and counties of the stand-in servers' data (Data/agencies.json, "lieux").
		/// </summary>
		static List<Place> Places
		{
			get
			{
				if (_places != null)
					return _places;
				var path = Path.Combine(AppContext.BaseDirectory, "Data", "agencies.json");
				var places = new List<Place>();
				if (File.Exists(path))
				{
					using (var document = JsonDocument.Parse(File.ReadAllText(path), new JsonDocumentOptions { CommentHandling = JsonCommentHandling.Skip }))
					{
						foreach (var place in document.RootElement.GetProperty("lieux").EnumerateArray())
						{
							string Text(string name) => place.TryGetProperty(name, out var value) ? value.GetString() : null;
							places.Add(new Place
							{
								Town = Text("libelleCommune"), PostCode = Text("codePostal"), County = Text("libelleDepartement"),
								Position = new Position(place.GetProperty("lat").GetDouble(), place.GetProperty("lon").GetDouble())
							});
						}
					}
				}
				return _places = places;
			}
		}

		/// <summary>
		/// A town is found by its post code or its name in the address; a county by its name when no town is.
		/// </summary>
		static bool Mentions(string address, Place place)
		{
			var compare = CultureInfo.InvariantCulture.CompareInfo;
			bool Has(string text) => !string.IsNullOrEmpty(text) && compare.IndexOf(address ?? "", text, CompareOptions.IgnoreCase | CompareOptions.IgnoreNonSpace) >= 0;
			if (place.Town != null)
				return Has(place.PostCode) || Has(place.Town);
			return Has(place.County) && !Places.Any(p => p.Town != null && (Has(p.PostCode) || Has(p.Town)));
		}
	}
}
