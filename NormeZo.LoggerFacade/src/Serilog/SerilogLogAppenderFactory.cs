namespace NormeZo.LoggerFacade.Serilog
{
	/// <summary>
	/// Hands the facade's events to Serilog's global logger, with the logger's name as the
	/// SourceContext.
	/// </summary>
	public class SerilogLogAppenderFactory : ILogAppenderFactory
	{
		public ILogAppender Create(string name)
		{
			return new SerilogLogAppender(name);
		}
	}
}
