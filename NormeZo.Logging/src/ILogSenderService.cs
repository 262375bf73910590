/*
 * Contract for sending logs; it returns an integer result.
 */
namespace NormeZo.Logging
{
	public interface ILogSenderService
	{
		int SendLogs();
	}
}
