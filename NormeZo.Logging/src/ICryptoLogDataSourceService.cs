namespace NormeZo.Logging
{
	/// <summary>
	/// Log source whose text is encrypted, ready to be attached to a mail or a crash report.
	/// </summary>
	public interface ICryptoLogDataSourceService : ILogDataSourceService
	{
		/// <summary>
		/// MIME type of the text GetLogs returns.
		/// </summary>
		string MimeType { get; }
	}
}
