/*
 * Times the next requestor's call with a stopwatch and logs the request, the response and the
 * elapsed milliseconds at Information level.
 */
using Serilog;
using System.Threading;
using System.Threading.Tasks;
using System.Diagnostics;

namespace NormeZo.Net.Impl.Requestors
{
	public class MetricsRequestor : AbstractChainableRequestor
	{
		private static readonly ILogger Logger = Log.ForContext<MetricsRequestor>();

		internal MetricsRequestor() : base()
		{
		}

		public MetricsRequestor(IRequestor requestor) : base(requestor)
		{
		}

		public override async Task<IHttpResponse<T>> DoRequest<T>(HttpRequest request, CancellationToken cancellationToken, OnHttpError onHttpError, OnHttpSuccess<T> parser)
		{
			var sw = Stopwatch.StartNew();
            IHttpResponse<T> response = await NextRequestor.DoRequest(request, cancellationToken, onHttpError, parser);
			sw.Stop();
            // This line runs only when the inner call returns, so failed or cancelled requests are
            // not logged.
            Logger.Information("Request: {Request} => {Response} (Duration: {Duration}ms)", request, response, sw.Elapsed.TotalMilliseconds);
			return response;
		}
	}
}
