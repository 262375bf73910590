/*
 * Translates facade levels to Serilog's event levels one to one; only the names differ.
 */
using global::Serilog.Events;

namespace NormeZo.LoggerFacade.Serilog
{
	public static class SerilogLogLevelExtension
	{
		/// <summary>
		/// Off becomes a level above Fatal, which no event reaches.
		/// </summary>
		public static LogEventLevel ToLogEventLevel(this LogLevel level)
		{
			switch (level)
			{
				case LogLevel.Verbose: return LogEventLevel.Verbose;
				case LogLevel.Debug: return LogEventLevel.Debug;
				case LogLevel.Info: return LogEventLevel.Information;
				case LogLevel.Warn: return LogEventLevel.Warning;
				case LogLevel.Error: return LogEventLevel.Error;
				case LogLevel.Fatal: return LogEventLevel.Fatal;
				// Off and any undefined value land here, one past LevelAlias.Maximum, outside
				// Serilog's named levels.
				default: return LevelAlias.Maximum + 1;
			}
		}
	}
}
