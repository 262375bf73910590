/*
 * Contract for setting up the global logger from a minimum level, with a silent flag and a shared
 * level switch.
 */
using Serilog.Core;
using Serilog.Events;
using NormeZo.Logging.Serilog;

namespace NormeZo.Logging.Configurator
{
	public interface ILoggerConfigurator
	{
		LoggingLevelSwitch LevelSwitch { get; }

		void Configure(LogEventLevel minLevel, bool silent = false);
	}
}
