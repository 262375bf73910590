// Stand-in phone class for the Android implementation of NormeZo.Firebase.RemoteConfig (over the
// Firebase SDK; not in the repo), which CrossFirebaseRemoteConfig creates: the same class, name and
// namespace. Where the SDK fetches from Firebase's servers, the stand-in fetches the keys from the
// stand-in servers (the app's configured servers, on their plain-HTTP port, where the configuration
// is served in the Firebase client-fetch form {"entries": {...}, "state": "UPDATE"}). As in the SDK,
// a fetch younger than the cache expiration is not repeated, fetched values count once activated,
// and a missing key reads as "", 0 or false.
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;
using prinevio.Configuration.Sources.Constants;

namespace NormeZo.Firebase.RemoteConfig
{
	public class FirebaseRemoteConfigImplementation : IFirebaseRemoteConfig
	{
		private const string FETCH_PATH = "/v1/projects/prinevio/namespaces/firebase:fetch";
		private static readonly Regex TrueValue = new Regex("^(1|true|t|yes|y|on)$", RegexOptions.IgnoreCase);

		private static readonly HttpClient Client = new HttpClient { Timeout = TimeSpan.FromSeconds(60) };

		private readonly object _lock = new object();
		private IDictionary<string, string> _fetched;
		private IDictionary<string, string> _active = new Dictionary<string, string>();
		private DateTime? _lastFetch;

		/// <summary>
		/// The servers of the app's environment answer plain HTTP on the port of the Brasabex services.
		/// </summary>
		private static Uri FetchUri =>
			new Uri(new Uri(new Uri(ServicesUrlConstants.URL_BRASABEX_STATUS_UPDATE_CALENDAR).GetLeftPart(UriPartial.Authority)), FETCH_PATH);

		public async Task FetchAsync(long cacheExpirationInSeconds)
		{
			lock (_lock)
			{
				if (_lastFetch != null && DateTime.UtcNow - _lastFetch.Value < TimeSpan.FromSeconds(cacheExpirationInSeconds))
					return;
			}

			using (var response = await Client.GetAsync(FetchUri).ConfigureAwait(false))
			{
				response.EnsureSuccessStatusCode();
				var body = JObject.Parse(await response.Content.ReadAsStringAsync().ConfigureAwait(false));
				var values = new Dictionary<string, string>();
				if (body["entries"] is JObject entries)
				{
					foreach (var entry in entries.Properties())
						values[entry.Name] = entry.Value.Type == JTokenType.String ? (string) entry.Value : entry.Value.ToString();
				}

				lock (_lock)
				{
					if ((string) body["state"] != "NO_CHANGE")
						_fetched = values;
					_lastFetch = DateTime.UtcNow;
				}
			}
		}

		public bool ActivateFetched()
		{
			lock (_lock)
			{
				if (_fetched == null)
					return false;
				_active = _fetched;
				_fetched = null;
				return true;
			}
		}

		public string GetString(string key)
		{
			lock (_lock)
				return _active.TryGetValue(key, out var value) ? value : string.Empty;
		}

		public long GetLong(string key) =>
			long.TryParse(GetString(key), out var value) ? value : 0L;

		public bool GetBool(string key) =>
			TrueValue.IsMatch(GetString(key));
	}
}
