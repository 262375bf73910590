/*
 * Static handlers that write HTTP error and response events to a Serilog logger, including the
 * method and full URL.
 */
using System;
using Serilog;

namespace NormeZo.Net.Events.Handlers
{
	public class LoggerHttpEventHandler
	{
		public static void LogHttpError(object sender, HttpErrorEvent e)
		{
			// HttpFailureException carries a status code and an error body, so that case logs
			// both; any other cause logs only method, URL and exception.
			var httpFailureException = e.Cause as Exceptions.HttpFailureException;
			if (httpFailureException != null)
			{
				Logger.Error("Http error status={0}, method={1}, url={2}, reason:{3}", (int)httpFailureException.StatusCode, e.Method, e.Uri.AbsoluteUri, e.Cause);
				Logger.Error("Http error data : {0}", httpFailureException.HttpData);
			}
			else
			{
				Logger.Error("Http error method={0}, url={1}, reason:{2}", e.Method, e.Uri.AbsoluteUri, e.Cause);
			}
		}

		public static void LogHttpResponse(object sender, HttpResponseEvent e)
		{
			// Only 200 OK logs at Information level; every other status, other 2xx codes included,
			// logs as an error with its reason phrase.
			if (e.Response.StatusCode == System.Net.HttpStatusCode.OK)
			{
				Logger.Information("Http response method={0}, url={1}, status={2}", e.Method, e.Uri.AbsoluteUri, e.Response.StatusCode);
			}
			else
			{
				Logger.Error("Http response method={0}, url={1}, status={2}, reason={3}", e.Method, e.Uri, e.Response.StatusCode, e.Response.ReasonPhrase);
			}
		}

		static readonly ILogger Logger = Serilog.Log.ForContext<LoggerHttpEventHandler>();
	}
}
