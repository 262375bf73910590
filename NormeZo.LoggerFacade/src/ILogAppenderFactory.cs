/*
 * Makes a logger's appender from its name; ContextLogger caches the result.
 */
namespace NormeZo.LoggerFacade
{
	public interface ILogAppenderFactory
	{
		ILogAppender Create(string name);
	}
}
