/*
 * Contract for reading recent log text, limited by line count and optionally by length.
 */
namespace NormeZo.Logging
{
	public interface ILogDataSourceService
	{
		int DefaultMaxLines { get; set; }
		string GetLogs(int? maxLines = default(int?));
		string GetLogsWithMaxLength(int maxLength, int? maxLines = default(int?));
	}
}
