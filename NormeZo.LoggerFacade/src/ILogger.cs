using System;

namespace NormeZo.LoggerFacade
{
	/// <summary>
	/// Message templates take positional ({0}) or named holes; a trailing exception among the
	/// arguments is also written as the event's exception.
	/// </summary>
	public interface ILogger
	{
		void Verbose(string messageTemplate, params object[] args);

		void Debug(string messageTemplate, params object[] args);

		void Info(string messageTemplate, params object[] args);

		void Warn(string messageTemplate, params object[] args);

		void Warning(string messageTemplate, params object[] args);

		void Warning(Exception exception);

		void Error(string messageTemplate, params object[] args);

		void Fatal(string messageTemplate, params object[] args);
	}
}
