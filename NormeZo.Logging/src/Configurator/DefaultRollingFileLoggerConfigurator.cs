/*
 * Builds the global Serilog logger around a rolling file sink plus the console. Root path, file
 * pattern and retention count are kept in fields that start from the defaults. Configure combines
 * them into the sink's path pattern and exposes the sink as LogDirectoryService. It then replaces
 * Log.Logger. Changing a property afterwards only stores the value and logs a warning. The change
 * applies on the next Configure call.
 */
using Serilog.Core;
using Serilog.Events;
using NormeZo.IO;
using NormeZo.Logging.Serilog;
using NormeZo.Logging.Serilog.Constants;
using NormeZo.Logging.Serilog.Sinks.RollingFile;

namespace NormeZo.Logging.Configurator
{
	public class DefaultRollingFileLoggerConfigurator : IFileLoggerConfigurator
	{
		static global::Serilog.ILogger Logger = global::Serilog.Log.ForContext<DefaultRollingFileLoggerConfigurator>();

		public readonly string DEFAULT_LOG_ROOT_PATH;

		public LoggingLevelSwitch LevelSwitch { get; private set; } = new LoggingLevelSwitch
		{
			MinimumLevel = LogEventLevel.Information,
		};
		public const string DEFAULT_LOG_FILE_PATTERN = "*.log";
		public const int DEFAULT_MAX_RETAINED_FILE_COUNT = 3;

		private string _logRootPath;
		private string _logFilePattern;
		private int _maxRetainedFileCount;

		private bool _initialized;

		public DefaultRollingFileLoggerConfigurator()
		{
			// The default root is a "log/" folder under the library path from
			// CrossDeviceFileSystem.Current.
			DEFAULT_LOG_ROOT_PATH = System.IO.Path.Combine(CrossDeviceFileSystem.Current.GetLibraryPath(), "log/");
			_logRootPath = DEFAULT_LOG_ROOT_PATH;
			_logFilePattern = DEFAULT_LOG_FILE_PATTERN;
			_maxRetainedFileCount = DEFAULT_MAX_RETAINED_FILE_COUNT;


			_initialized = false;
		}

		public ILogDirectoryService LogDirectoryService { get; private set; }

		public string LogRootPath
		{
			get { return _logRootPath; }
			// The setter only stores the value. The running sink keeps its old settings until
			// Configure runs again.
			set { _logRootPath = value; WarnIfInitialized(); }
		}

		public string LogFilePattern
		{
			get { return _logFilePattern; }
			set { _logFilePattern = value; WarnIfInitialized(); }
		}

		public int MaxRetainedFileCount
		{
			get { return _maxRetainedFileCount; }
			set { _maxRetainedFileCount = value; WarnIfInitialized(); }
		}

		public void Configure(LogEventLevel minLevel, bool silent = false)
		{
			LevelSwitch.MinimumLevel = minLevel;

			var pattern = System.IO.Path.Combine(LogRootPath, LogFilePattern).Replace("*", "{Date}");
			var sink = SerilogFactory.CreateRollingFileSink(rawPathPattern: pattern, retainedFileCountLimit: MaxRetainedFileCount);
			// The sink is created and exposed even in silent mode, so directory queries still
			// work.
			LogDirectoryService = sink;

			var configuration = new global::Serilog.LoggerConfiguration();

			if (!silent)
			{
				configuration.MinimumLevel.ControlledBy(LevelSwitch)
					.WriteTo.Sink(sink).WriteTo.Console(outputTemplate: SerilogDefaults.DefaultConsoleOutputTemplate);

			}
			else
			{
				// Silent mode passes only Fatal events and writes to no sink, so nothing is
				// written. LevelSwitch is updated but not attached.
				configuration.MinimumLevel.Fatal().WriteTo.None();
			}

			global::Serilog.Log.Logger = configuration.CreateLogger();

			// From here on, property setters warn that Configure must be called again.
			_initialized = true;

			Logger.Debug("rolling file logger initialized.");
		}

		private void WarnIfInitialized()
		{
			if(_initialized)
			{
				Logger.Warning("you must call Configure to activate modified properties");
			}
		}
	}
}
