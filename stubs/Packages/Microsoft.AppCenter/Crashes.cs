// Stand-in for Microsoft.AppCenter.Crashes: handled errors (TrackError) and, once started, the
// crash of the process (an unhandled exception) are sent as App Center would send them - that is,
// recorded and logged (see AppCenter.cs). A crash report goes through the app's callbacks: none is
// sent while the app awaits the user's confirmation or declines to process it, and the attachments
// are the ones the app gives.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Microsoft.AppCenter.Crashes
{
	public delegate bool ShouldAwaitUserConfirmationCallback();

	public delegate bool ShouldProcessErrorReportCallback(ErrorReport report);

	public delegate IEnumerable<ErrorAttachmentLog> GetErrorAttachmentsCallback(ErrorReport report);

	public class ErrorReport
	{
		internal ErrorReport(Exception exception)
		{
			Id = Guid.NewGuid().ToString();
			Exception = exception;
		}

		public string Id { get; }

		public Exception Exception { get; }
	}

	public class ErrorAttachmentLog
	{
		public string FileName { get; private set; }

		public string ContentType { get; private set; }

		public byte[] Data { get; private set; }

		public static ErrorAttachmentLog AttachmentWithText(string text, string fileName) =>
			new ErrorAttachmentLog { FileName = fileName, ContentType = "text/plain", Data = Encoding.UTF8.GetBytes(text ?? "") };
	}

	public static class Crashes
	{
		static bool _started;

		public static ShouldAwaitUserConfirmationCallback ShouldAwaitUserConfirmation { get; set; }

		public static ShouldProcessErrorReportCallback ShouldProcessErrorReport { get; set; }

		public static GetErrorAttachmentsCallback GetErrorAttachments { get; set; }

		public static void TrackError(Exception exception, IDictionary<string, string> properties = null, params ErrorAttachmentLog[] attachments) =>
			AppCenter.Record("Crashes.TrackError " + Describe(exception, properties, attachments));

		internal static void Start()
		{
			if (_started)
				return;
			_started = true;
			AppDomain.CurrentDomain.UnhandledException += (s, e) => SendCrash(e.ExceptionObject as Exception);
		}

		static void SendCrash(Exception exception)
		{
			var report = new ErrorReport(exception);
			if (ShouldAwaitUserConfirmation?.Invoke() == true || ShouldProcessErrorReport?.Invoke(report) == false)
				return;
			var attachments = GetErrorAttachments?.Invoke(report) ?? Enumerable.Empty<ErrorAttachmentLog>();
			AppCenter.Record("Crashes crash report " + report.Id + " " + Describe(exception, null, attachments));
		}

		static string Describe(Exception exception, IDictionary<string, string> properties, IEnumerable<ErrorAttachmentLog> attachments)
		{
			var text = new StringBuilder(exception?.GetType().FullName).Append(": ").Append(exception?.Message);
			if (properties != null && properties.Count > 0)
				text.Append(" {").Append(string.Join(", ", properties.Select(p => p.Key + "=" + p.Value))).Append('}');
			var names = attachments?.Where(a => a != null).Select(a => a.FileName + " (" + a.Data.Length + " bytes)").ToList();
			if (names != null && names.Count > 0)
				text.Append(" attachments: ").Append(string.Join(", ", names));
			return text.ToString();
		}
	}
}
