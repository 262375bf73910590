using Serilog;
using Serilog.Configuration;
using Serilog.Core;
using Serilog.Events;
using Serilog.Formatting.Display;
using NormeZo.Logging.Serilog.Constants;
using NormeZo.Logging.Serilog.Sinks;

namespace NormeZo.Logging.Serilog
{
	/// <summary>
	/// WriteTo targets of the configurators: the console goes through XamConsoleDebugSink, and
	/// None adds a sink that drops every event.
	/// </summary>
	public static class LoggerSinkConfigurationExtensions
	{
		public static LoggerConfiguration Console(this LoggerSinkConfiguration sinkConfiguration, string outputTemplate = SerilogDefaults.DefaultConsoleOutputTemplate)
		{
			return sinkConfiguration.Sink(new XamConsoleDebugSink(new MessageTemplateTextFormatter(outputTemplate, null)));
		}

		public static LoggerConfiguration None(this LoggerSinkConfiguration sinkConfiguration)
		{
			return sinkConfiguration.Sink(new NoneSink());
		}

		class NoneSink : ILogEventSink
		{
			public void Emit(LogEvent logEvent)
			{
			}
		}
	}
}
