using Serilog.Formatting.Display;
using NormeZo.Logging.Serilog.Constants;

namespace NormeZo.Logging.Serilog.Sinks.RollingFile
{
	public static class SerilogFactory
	{
		/// <summary>
		/// rawPathPattern holds a {Date} token, e.g. "log/{Date}.log" gives one file per day.
		/// Entries use the default file template and size limit.
		/// </summary>
		public static RollingFileLogSink CreateRollingFileSink(string rawPathPattern, int retainedFileCountLimit = SerilogDefaults.DefaultRetainedFileCountLimit)
		{
			var formatter = new MessageTemplateTextFormatter(SerilogDefaults.DefaultOutputTemplate, null);
			return new RollingFileLogSink(rawPathPattern, formatter, SerilogDefaults.DefaultFileSizeLimitBytes, retainedFileCountLimit);
		}
	}
}
