using System;
using global::Serilog.Core;

namespace NormeZo.LoggerFacade.Serilog
{
	/// <summary>
	/// Reads global::Serilog.Log.Logger at each write, so a logger configured later (or again)
	/// is the one written to.
	/// </summary>
	public class SerilogLogAppender : ILogAppender
	{
		private readonly string _name;

		public SerilogLogAppender(string name)
		{
			_name = name;
		}

		public void Write(LogLevel level, Exception exception, string messageTemplate, object[] args)
		{
			var eventLevel = level.ToLogEventLevel();
			var logger = global::Serilog.Log.Logger;
			if (!logger.IsEnabled(eventLevel))
				return;

			logger.ForContext(Constants.SourceContextPropertyName, _name)
				.Write(eventLevel, exception, messageTemplate, args);
		}
	}
}
