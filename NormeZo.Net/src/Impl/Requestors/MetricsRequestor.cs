/*
 * Times each request through the rest of the chain with a Stopwatch and logs the URL, its
 * query-free form and the elapsed milliseconds. Logging happens in finally, so failed and
 * cancelled requests are timed too, and the inner result is returned or its exception rethrown
 * unchanged.
 */
using System;
using System.Diagnostics;
using System.Threading;
using System.Threading.Tasks;
using NormeZo.LoggerFacade;
using NormeZo.Net.Extensions;

namespace NormeZo.Net.Impl.Requestors
{
    public class MetricsRequestor : AbstractChainableRequestor
    {
        private static readonly ILogger Logger = Log.ForContext<MetricsRequestor>();

        internal MetricsRequestor()
        {
        }

        public MetricsRequestor(IRequestor requestor) 
            : base(requestor)
        {
        }
		
        public override async Task<IHttpResponse<T>> DoRequest<T>(HttpRequest request, CancellationToken cancellationToken, OnHttpError onHttpError, OnHttpSuccess<T> onHttpSuccess)
        {
            var stopWatch = new Stopwatch();
            // The clock starts before the inner call, so the time covers the whole remaining
            // chain, including any retries or response parsing further down.
            stopWatch.Start();

            try
            {
                return await NextRequestor.DoRequest(request, cancellationToken, onHttpError, onHttpSuccess);
            }
            finally
            {
                stopWatch.Stop();

                // Written at info level for every request, whatever its outcome.
                Logger.Info("Request url:*{0}|{1}*, duration:{2} ms", request.Uri.AbsoluteUri, request.Uri.WithoutQuery(), stopWatch.ElapsedMilliseconds);
            }
        }
    }
}
