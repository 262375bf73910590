/*
 * Extends the logger configurator with the log directory service, which the rolling-file
 * implementation sets in Configure.
 */
using Serilog.Core;
using Serilog.Events;
using NormeZo.IO;
using NormeZo.Logging.Serilog;
using NormeZo.Logging.Serilog.Sinks.RollingFile;

namespace NormeZo.Logging.Configurator
{
	public interface IFileLoggerConfigurator : ILoggerConfigurator
	{
		ILogDirectoryService LogDirectoryService { get; }
	}
}
