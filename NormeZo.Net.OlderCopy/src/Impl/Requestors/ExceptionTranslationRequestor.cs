/*
 * Chain link that maps low-level failures and unsuccessful responses to the library's network
 * exceptions.
 */
using System;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using NormeZo.Net.Exceptions;

namespace NormeZo.Net.Impl.Requestors
{
    public class ExceptionTranslationRequestor : AbstractChainableRequestor
    {
        internal ExceptionTranslationRequestor() { }
        public ExceptionTranslationRequestor(IRequestor requestor) : base(requestor) { }


        public override async Task<IHttpResponse<T>> DoRequest<T>(HttpRequest request, CancellationToken cancellationToken, OnHttpError onHttpError, OnHttpSuccess<T> parser)
        {
            IHttpResponse<T> result = null;
            try
            {
                result = await NextRequestor.DoRequest(request, cancellationToken, onHttpError, parser);
            }
            catch (TaskCanceledException ex)
            {
                // A TaskCanceledException while the caller's token is not cancelled is read as a
                // timeout; a cancellation the caller asked for is passed back up.
                if (!cancellationToken.IsCancellationRequested)
                {
                    throw new NetworkTimeoutException("Network Timeout", ex);
                }
                else
                {
                    throw ex;
                }
            }
            catch (WebException ex)
            {
				// Only ConnectFailure becomes NoNetworkAvailableException; every other
				// WebException status propagates.
				if (ex.Status == WebExceptionStatus.ConnectFailure)
                {
                    throw new NoNetworkAvailableException();
                }
                throw ex;
            }

			// Any result whose IsSuccess is false becomes an HttpFailureException carrying the
			// response, so callers receive only successful results.
			return result.IsSuccess ? result : throw new HttpFailureException(result);
        }
    }
}
