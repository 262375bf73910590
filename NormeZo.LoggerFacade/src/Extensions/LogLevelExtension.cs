using System;

namespace NormeZo.LoggerFacade.Extensions
{
	public static class LogLevelExtension
	{
		/// <summary>
		/// Reads a level name, case-insensitive, also in Serilog's words ("Information",
		/// "Warning"); null, empty or unknown names give defaultLevel.
		/// </summary>
		public static LogLevel ToLogLevel(this string name, LogLevel defaultLevel)
		{
			if (string.IsNullOrWhiteSpace(name))
				return defaultLevel;

			switch (name.Trim().ToLowerInvariant())
			{
				case "information": return LogLevel.Info;
				case "warning": return LogLevel.Warn;
			}

			LogLevel level;
			if (Enum.TryParse(name.Trim(), true, out level) && Enum.IsDefined(typeof(LogLevel), level))
				return level;

			return defaultLevel;
		}
	}
}
