namespace NormeZo.LoggerFacade
{
	public interface ILoggerConfiguration
	{
		ILogAppenderFactory Factory { get; }

		/// <summary>
		/// Least severe level written; Off writes nothing.
		/// </summary>
		LogLevel Root { get; }

		/// <summary>
		/// When true, callers leave sensitive values (headers, bodies) out of their messages.
		/// </summary>
		bool IsSensitiveCheckEnabled { get; }
	}
}
