/*
 * Same logging as LoggerHttpEventHandler, but writes only the HTTP method and status code and
 * leaves out the URL, exception, error body and reason phrase.
 */
using Serilog;

namespace NormeZo.Net.Events.Handlers
{
	public class LoggerHttpWithoutSensitiveInfoEventHandler
	{
		public static void LogHttpError(object sender, HttpErrorEvent e)
		{
			var httpFailureException = e.Cause as Exceptions.HttpFailureException;
			if (httpFailureException != null)
			{
				Logger.Error("Http error status={0}, method={1}", (int)httpFailureException.StatusCode, e.Method);
			}
			else
			{
				Logger.Error("Http error method={0}", e.Method);
			}
		}

		public static void LogHttpResponse(object sender, HttpResponseEvent e)
		{
			// Only 200 OK is logged as Information; every other status is logged as an error.
			if (e.Response.StatusCode == System.Net.HttpStatusCode.OK)
			{
				Logger.Information("Http response method={0}, status={1}", e.Method, e.Response.StatusCode);
			}
			else
			{
				Logger.Error("Http response method={0}, status={1}", e.Method, e.Response.StatusCode);
			}
		}

		static readonly ILogger Logger = Serilog.Log.ForContext<LoggerHttpWithoutSensitiveInfoEventHandler>();
	}
}
