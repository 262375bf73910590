// Stand-in for the FollowAnalytics Android SDK binding (FollowAnalyticsSDK.FollowAnalytics, Android
// only, not served here), with only the members NormeZo.FollowAnalytics's AnalyticsService and the stand-in PushService
// call. The stand-in phone's SDK records what it is sent: events and errors are kept in order in
// Sent and logged, user attributes in UserAttributes.Values; the user id, the opt-ins, the device id
// and the push token are kept in followanalytics.txt under the phone's data folder, as the SDK keeps
// them on a phone.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Serilog;

namespace FollowAnalyticsSDK
{
	public static class FollowAnalytics
	{
		private const string FILE_NAME = "followanalytics.txt";
		private static readonly ILogger Logger = Serilog.Log.ForContext(typeof(FollowAnalytics));
		private static readonly object _lock = new object();
		private static readonly List<string> _sent = new List<string>();
		private static Dictionary<string, string> _state;

		/// <summary>
		/// What the app sent, one line each: "event|error <name> <attributes>".
		/// </summary>
		public static IReadOnlyList<string> Sent
		{
			get { lock (_lock) return _sent.ToArray(); }
		}

		public static void LogEvent(string name, IDictionary<string, string> attributes) => Record("event", name, attributes);

		public static void LogError(string name, IDictionary<string, string> attributes) => Record("error", name, attributes);

		public static string GetUserId() => Get("userId");

		public static void SetUserId(string userId) => Set("userId", userId);

		public static bool GetOptInAnalytics() => Get("optInAnalytics") != bool.FalseString;

		public static bool GetOptInNotifications() => Get("optInNotifications") == bool.TrueString;

		public static void SetOptInNotifications(bool state) => Set("optInNotifications", state.ToString());

		public static string GetDeviceId()
		{
			lock (_lock)
			{
				if (Get("deviceId") == null)
					Set("deviceId", Guid.NewGuid().ToString());
				return Get("deviceId");
			}
		}

		public static class UserAttributes
		{
			private static readonly Dictionary<string, object> _values = new Dictionary<string, object>();

			public static IReadOnlyDictionary<string, object> Values
			{
				get { lock (_lock) return new Dictionary<string, object>(_values); }
			}

			public static void SetString(string key, string value) => SetValue(key, value);

			public static void SetBoolean(string key, bool? value) => SetValue(key, value);

			public static void SetNumber(string key, double? value) => SetValue(key, value);

			public static void SetDateTime(string key, DateTime? value) => SetValue(key, value);

			private static void SetValue(string key, object value)
			{
				lock (_lock)
				{
					if (value == null)
						_values.Remove(key);
					else
						_values[key] = value;
				}
				Logger.Information("FollowAnalytics user attribute {0}={1}", key, value);
			}
		}

		public static class Android
		{
			public static void SetPushToken(string token) => Set("pushToken", token);
		}

		private static void Record(string kind, string name, IDictionary<string, string> attributes)
		{
			var line = $"{kind} {name} {{{string.Join(", ", (attributes ?? new Dictionary<string, string>()).Select(a => $"{a.Key}={a.Value}"))}}}";
			lock (_lock)
				_sent.Add(line);
			Logger.Information("FollowAnalytics {0}", line);
		}

		private static string Get(string key)
		{
			lock (_lock)
				return State.TryGetValue(key, out var value) ? value : null;
		}

		private static void Set(string key, string value)
		{
			lock (_lock)
			{
				if (value == null)
					State.Remove(key);
				else
					State[key] = value;
				File.WriteAllLines(StandIns.DataFolder.File(FILE_NAME), State.Select(p => p.Key + "=" + p.Value));
			}
			Logger.Information("FollowAnalytics {0}={1}", key, value);
		}

		private static Dictionary<string, string> State
		{
			get
			{
				if (_state == null)
				{
					var path = StandIns.DataFolder.File(FILE_NAME);
					_state = File.Exists(path)
						? File.ReadAllLines(path).Select(l => l.Split(new[] { '=' }, 2)).Where(p => p.Length == 2).ToDictionary(p => p[0], p => p[1])
						: new Dictionary<string, string>();
				}
				return _state;
			}
		}
	}
}
