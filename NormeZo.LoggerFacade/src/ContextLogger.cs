/*
 * Each write reads Log.Configuration afresh. It drops the event when the root is Off, the event's
 * level is below the root, or no factory is set. Otherwise it passes the event to an appender
 * cached per factory under a lock, with null templates and arguments replaced by empty values.
 */
using System;

namespace NormeZo.LoggerFacade
{
	/// <summary>
	/// A named logger: filters on the root level of Log.Configuration and hands the event to an
	/// appender made by its factory (made again when the factory changes).
	/// </summary>
	internal sealed class ContextLogger : ILogger
	{
		private readonly string _name;
		private ILogAppenderFactory _factory;
		private ILogAppender _appender;

		public ContextLogger(string name)
		{
			_name = name;
		}

		public void Verbose(string messageTemplate, params object[] args) => Write(LogLevel.Verbose, messageTemplate, args);

		public void Debug(string messageTemplate, params object[] args) => Write(LogLevel.Debug, messageTemplate, args);

		public void Info(string messageTemplate, params object[] args) => Write(LogLevel.Info, messageTemplate, args);

		public void Warn(string messageTemplate, params object[] args) => Write(LogLevel.Warn, messageTemplate, args);

		public void Warning(string messageTemplate, params object[] args) => Write(LogLevel.Warn, messageTemplate, args);

		public void Warning(Exception exception) => Write(LogLevel.Warn, exception?.Message, new object[] { exception });

		public void Error(string messageTemplate, params object[] args) => Write(LogLevel.Error, messageTemplate, args);

		public void Fatal(string messageTemplate, params object[] args) => Write(LogLevel.Fatal, messageTemplate, args);

		private void Write(LogLevel level, string messageTemplate, object[] args)
		{
			var configuration = Log.Configuration;
			// Example: root Info lets Warn through and drops Debug, since Debug comes before Info
			// in the enum order.
			if (configuration.Root == LogLevel.Off || level < configuration.Root || configuration.Factory == null)
				return;

			var appender = GetAppender(configuration.Factory);
			// Only the last argument is checked, so an exception placed earlier in the list is
			// formatted but not attached. Warning(Exception) relies on this by passing the
			// exception as the sole argument.
			var exception = args != null && args.Length > 0 ? args[args.Length - 1] as Exception : null;
			appender.Write(level, exception, messageTemplate ?? string.Empty, args ?? new object[0]);
		}

		private ILogAppender GetAppender(ILogAppenderFactory factory)
		{
			lock (this)
			{
				// Compared by reference: a new configuration that reuses the same factory instance
				// keeps the cached appender.
				if (_factory != factory)
				{
					_appender = factory.Create(_name);
					_factory = factory;
				}
				return _appender;
			}
		}
	}
}
