using System;
using System.Collections.Generic;
using NormeZo.LoggerFacade;
using NormeZo.LoggerFacade.Extensions;
using Xunit;

namespace prinevio.Tests.LoggerFacade
{
	public class LoggerFacadeTests
	{
		class RecordingFactory : ILogAppenderFactory, ILogAppender
		{
			public readonly List<LogLevel> Written = new List<LogLevel>();
			public ILogAppender Create(string name) => this;
			public void Write(LogLevel level, Exception exception, string messageTemplate, object[] args) => Written.Add(level);
		}

		[Fact]
		public void UnparsableLevelNameFallsBackToTheDefault()
		{
			Assert.Equal(LogLevel.Off, "not-a-level".ToLogLevel(LogLevel.Off));
			Assert.Equal(LogLevel.Off, ((string)null).ToLogLevel(LogLevel.Off));
			Assert.Equal(LogLevel.Debug, "debug".ToLogLevel(LogLevel.Off));
			Assert.Equal(LogLevel.Info, "Information".ToLogLevel(LogLevel.Off));
		}

		[Fact]
		public void NewRootLevelAppliesToLoggersCreatedBefore()
		{
			var previous = Log.Configuration;
			var factory = new RecordingFactory();
			try
			{
				var logger = Log.ForContext<LoggerFacadeTests>();
				Log.Configuration = new LoggerConfiguration().WithFactory(factory).WithRoot(LogLevel.Debug);
				logger.Debug("written");

				// As DynamicLoggerConfigurator.ApplyConfig does: copy, then raise the root level.
				Log.Configuration = new LoggerConfiguration(Log.Configuration as LoggerConfiguration).WithRoot(LogLevel.Warn);
				logger.Info("dropped");
				logger.Warn("written");

				Assert.Equal(new[] { LogLevel.Debug, LogLevel.Warn }, factory.Written);
			}
			finally
			{
				Log.Configuration = previous;
			}
		}
	}
}
