namespace NormeZo.LoggerFacade
{
	/// <summary>
	/// Levels from the least to the most severe. Off is the default value: a root set to Off
	/// lets nothing through.
	/// </summary>
	public enum LogLevel
	{
		Off = 0,
		Verbose,
		Debug,
		Info,
		Warn,
		Error,
		Fatal,
	}
}
