using System;

namespace NormeZo.LoggerFacade
{
	/// <summary>
	/// Loggers may be created before Configuration is set (static fields): each call reads the
	/// configuration current at that time.
	/// </summary>
	public static class Log
	{
		private static volatile ILoggerConfiguration _configuration = new LoggerConfiguration();

		public static ILoggerConfiguration Configuration
		{
			get { return _configuration; }
			set { _configuration = value ?? new LoggerConfiguration(); }
		}

		public static ILogger Default { get; } = new ContextLogger("Default");

		public static ILogger ForContext<T>()
		{
			return ForContext(typeof(T));
		}

		public static ILogger ForContext(Type type)
		{
			return new ContextLogger(type.FullName);
		}

		public static ILogger ForContext(string name)
		{
			return new ContextLogger(name);
		}
	}
}
