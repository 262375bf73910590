/*
 * Sets the global Serilog logger to write only to the console, using the console template, with a
 * level switch that controls the minimum level.
 */
using Serilog;
using Serilog.Core;
using Serilog.Events;
using NormeZo.Logging.Serilog;
using NormeZo.Logging.Serilog.Constants;

namespace NormeZo.Logging.Configurator
{
	public sealed class DefaultLoggerConfigurator : ILoggerConfigurator
	{
		public LoggingLevelSwitch LevelSwitch { get; private set; } = new LoggingLevelSwitch
		{
			MinimumLevel = LogEventLevel.Information,
		};

		public DefaultLoggerConfigurator()
		{
		}

		public void Configure(LogEventLevel minLevel, bool silent = false)
		{
			LevelSwitch.MinimumLevel = minLevel;

			var configuration = new LoggerConfiguration();

			// The minimum level follows LevelSwitch, so changing LevelSwitch.MinimumLevel later
			// takes effect without calling Configure again.
			configuration.WriteTo.Console(outputTemplate: SerilogDefaults.DefaultConsoleOutputTemplate).MinimumLevel.ControlledBy(LevelSwitch);

			Log.Logger = configuration.CreateLogger();
		}
	}
}
