using System;

namespace NormeZo.LoggerFacade
{
	/// <summary>
	/// Writes the events of one named logger to a logging library.
	/// </summary>
	public interface ILogAppender
	{
		void Write(LogLevel level, Exception exception, string messageTemplate, object[] args);
	}
}
