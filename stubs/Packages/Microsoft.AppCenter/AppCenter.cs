// Stand-in for Microsoft.AppCenter: AppCenter.Start. Nothing leaves the machine: what the app would
// send to App Center is recorded in AppCenter.Sent and written to the app's log (Serilog).
using System;
using System.Collections.Generic;
using System.Linq;
using Serilog;

namespace Microsoft.AppCenter
{
	public static class AppCenter
	{
		static readonly List<string> _sent = new List<string>();

		// What the app sent, oldest first.
		public static IReadOnlyList<string> Sent
		{
			get { lock (_sent) return _sent.ToList(); }
		}

		public static void Start(string appSecret, params Type[] services)
		{
			Record("AppCenter started with " + string.Join(", ", services.Select(s => s.Name)));
			if (services.Contains(typeof(Crashes.Crashes)))
				Crashes.Crashes.Start();
		}

		internal static void Record(string message)
		{
			lock (_sent)
				_sent.Add(message);
			Log.ForContext("SourceContext", "AppCenter").Information("{AppCenterMessage}", message);
		}
	}
}
