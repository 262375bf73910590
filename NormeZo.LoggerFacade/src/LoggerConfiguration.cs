namespace NormeZo.LoggerFacade
{
	/// <summary>
	/// The With* methods change this instance and return it; copy one first to keep the
	/// original. Loggers already created follow the configuration set on Log.Configuration.
	/// </summary>
	public class LoggerConfiguration : ILoggerConfiguration
	{
		public ILogAppenderFactory Factory { get; private set; }

		public LogLevel Root { get; private set; } = LogLevel.Verbose;

		public bool IsSensitiveCheckEnabled { get; private set; }

		public LoggerConfiguration()
		{
		}

		public LoggerConfiguration(LoggerConfiguration other)
		{
			if (other != null)
			{
				Factory = other.Factory;
				Root = other.Root;
				IsSensitiveCheckEnabled = other.IsSensitiveCheckEnabled;
			}
		}

		public LoggerConfiguration WithFactory(ILogAppenderFactory factory)
		{
			Factory = factory;
			return this;
		}

		public LoggerConfiguration WithSensitiveCheck(bool enabled)
		{
			IsSensitiveCheckEnabled = enabled;
			return this;
		}

		public LoggerConfiguration WithRoot(LogLevel level)
		{
			Root = level;
			return this;
		}
	}
}
