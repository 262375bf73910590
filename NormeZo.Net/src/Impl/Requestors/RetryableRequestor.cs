/*
 * Repeats the inner request while the onHttpError callback returns true. The callback receives
 * each exception and the attempt number counted from 1. A false answer ends the loop with
 * OperationCanceledException wrapping the last error. A TaskCanceledException, or any error when
 * no callback is given, is rethrown at once.
 */
using System;
using System.Threading;
using System.Threading.Tasks;

namespace NormeZo.Net.Impl.Requestors
{
    public class RetryableRequestor : AbstractChainableRequestor
    {
        internal RetryableRequestor()
        {
        }

        public RetryableRequestor(IRequestor requestor)
            : base(requestor)
        {
        }

        public override async Task<IHttpResponse<T>> DoRequest<T>(HttpRequest request, CancellationToken cancellationToken, OnHttpError onHttpError, OnHttpSuccess<T> onHttpSuccess)
        {
            // Example: the first failure passes tryCount 1 to the callback, and the second failure
            // passes 2.
            int tryCount = 0;
            while (true)
            {
                tryCount++;

                try
                {
                    return await NextRequestor.DoRequest(request, cancellationToken, onHttpError, onHttpSuccess);
                }
                catch (TaskCanceledException)
                {
                    // Cancellation and timeouts are never retried and never reach the callback.
                    throw;
                }
                catch (Exception e)
                {
                    if (onHttpError == null)
                    {
                        throw;
                    }

                    // This loop has no limit or delay, so the callback alone decides when to stop
                    // and how long to wait.
                    bool retry = await onHttpError(e, tryCount);
                    if (!retry)
                    {
                        throw new OperationCanceledException("Don't retry request", e);
                    }
                }
            }
        }
    }
}
