/*
 * Shared Serilog output templates and file limits.
 */
namespace NormeZo.Logging.Serilog.Constants
{
	public static class SerilogDefaults
	{
		public const string DefaultOutputTemplate = "{Timestamp:yyyy-MM-dd HH:mm:ss.fff zzz} [{Level}] [{SourceContext}] {Message}{NewLine}{Exception}";

		/// <summary>
		/// Same as DefaultOutputTemplate except that the timestamp drops milliseconds and the
		/// time-zone offset.
		/// </summary>
		public const string DefaultConsoleOutputTemplate = "{Timestamp:yyyy-MM-dd HH:mm:ss} [{Level}] [{SourceContext}] {Message}{NewLine}{Exception}";
		/// <summary>
		/// 1G , 1024 * 1024 * 1024
		/// </summary>
		public const long DefaultFileSizeLimitBytes = 1073741824;
		public const int DefaultRetainedFileCountLimit = 3;

	}
}
