/*
 * Turns failures from the rest of the chain into library exceptions. A cancellation the caller's
 * token did not request becomes NetworkTimeoutException, a connect failure becomes
 * NoNetworkAvailableException, and a returned response that is not successful becomes
 * HttpFailureException. Other exceptions pass through unchanged.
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
        internal ExceptionTranslationRequestor()
        {
        }

        public ExceptionTranslationRequestor(IRequestor requestor)
            : base(requestor)
        {
        }

        public override async Task<IHttpResponse<T>> DoRequest<T>(HttpRequest request, CancellationToken cancellationToken, OnHttpError onHttpError, OnHttpSuccess<T> onHttpSuccess)
        {
            IHttpResponse<T> response = null;

            try
            {
                response = await NextRequestor.DoRequest<T>(request, cancellationToken, onHttpError, onHttpSuccess);
            }
            catch (TaskCanceledException e)
            {
                // HttpClient reports its own timeout as TaskCanceledException, so a
                // TaskCanceledException while the caller's token is not cancelled is reported as a
                // timeout.
                if (!cancellationToken.IsCancellationRequested)
                {
                    throw new NetworkTimeoutException("Network Timeout", e);
                }
                else
                {
                    throw;
                }
            }
            catch (WebException e)
            {
                // Only ConnectFailure is translated; every other WebException status is rethrown
                // as is.
                if (e.Status == WebExceptionStatus.ConnectFailure)
                {
                    throw new NoNetworkAvailableException();
                }

                throw;
            }

            // Reached only when no exception escaped, so response holds whatever the next
            // requestor returned.
            if (!response.IsSuccess)
            {
                throw new HttpFailureException(response);
            }

            return response;
        }
    }
}
