using NormeZo.CrossDevice.Composers;

namespace NormeZo.Logging.Impl
{
	/// <summary>
	/// Sends the logs by opening the mail composer addressed to MailTo, the logs as the body.
	/// </summary>
	public class MailLogSenderService : ILogSenderService
	{
		readonly ILogDataSourceService _logDataSourceService;
		readonly IMailComposerService _mailComposerService;

		public string MailTo { get; set; } = string.Empty;

		public MailLogSenderService(ILogDataSourceService logDataSourceService, IMailComposerService mailComposerService)
		{
			_logDataSourceService = logDataSourceService;
			_mailComposerService = mailComposerService;
		}

		/// <summary>
		/// Returns the length of the logs sent.
		/// </summary>
		public int SendLogs()
		{
			var logs = _logDataSourceService.GetLogs();
			_mailComposerService.Compose(new PreparedMail()
				.WithRecipient(MailTo)
				.WithSubject("Logs")
				.WithTextBody(logs));
			return logs.Length;
		}
	}
}
