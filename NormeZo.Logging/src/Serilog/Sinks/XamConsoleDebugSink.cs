using System;
using System.IO;
using Serilog.Core;
using Serilog.Events;
using Serilog.Formatting;

namespace NormeZo.Logging.Serilog.Sinks
{
	/// <summary>
	/// Writes each event, formatted, as one line through WriteLineDelegate. The delegate is read
	/// on every event, so replacing it silences or redirects sinks already configured.
	/// </summary>
	public class XamConsoleDebugSink : ILogEventSink
	{
		public static Action<string> WriteLineDelegate = Console.WriteLine;

		readonly ITextFormatter _formatter;

		public XamConsoleDebugSink(ITextFormatter formatter)
		{
			_formatter = formatter;
		}

		public void Emit(LogEvent logEvent)
		{
			var writer = new StringWriter();
			_formatter.Format(logEvent, writer);
			// The template ends with {NewLine}, which the line writer adds itself.
			WriteLineDelegate(writer.ToString().TrimEnd('\r', '\n'));
		}
	}
}
