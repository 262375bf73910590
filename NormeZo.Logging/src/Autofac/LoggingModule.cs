/*
 * Registers the logging services with an Autofac container as single instances: the global Serilog
 * logger, an optional directory service, the tail log data source, an optional encrypting data
 * source wrapped around it, and the mail sender. Set the properties before the container is built,
 * because Load reads DirectoryService and CryptoKey when it runs.
 */
using Autofac;
using NormeZo.Logging.Impl;

namespace NormeZo.Logging.Autofac
{
	public class LoggingModule : Module
	{
		public LoggingModule()
		{
		}
		public string CryptoKey { get; set; }

		public int CryptoMaxlines { get; set; } = 200;

		public string LogSenderMailTo { get; set; } = string.Empty;

		public ILogDirectoryService DirectoryService;

		protected override void Load(ContainerBuilder builder)
		{
			// RegisterInstance keeps the logger that Log.Logger holds at Load time, so run a
			// configurator's Configure before building the container, or the old logger is
			// injected.
			builder.RegisterInstance(global::Serilog.Log.Logger).As<global::Serilog.ILogger>().SingleInstance();

			if (DirectoryService != null)
			{
				builder.RegisterInstance(DirectoryService).As<ILogDirectoryService>().SingleInstance();
			}

			builder.RegisterType<TailLogDirectoryDataSourceService>().As<ILogDataSourceService>().SingleInstance();

			if (CryptoKey != null)
			{
				builder.Register(c =>
				{
					var logDataSourceService = c.Resolve<ILogDataSourceService>();
					// Wraps the tail data source resolved from the container and caps it at
					// CryptoMaxlines, which is 200 by default.
					var service = new AesChiperLogDataSourceService(logDataSourceService, cryptoKey: CryptoKey)
					{
						DefaultMaxLines = CryptoMaxlines,
					};
					return service;
				}).As<ICryptoLogDataSourceService>().SingleInstance();
			}

			// MailTo is copied from LogSenderMailTo when the single instance is first activated.
			// It is an empty string by default.
			builder.RegisterType<MailLogSenderService>().As<ILogSenderService>()
				   .OnActivating(handler => handler.Instance.MailTo = LogSenderMailTo)
			   .SingleInstance();
		}
	}
}
