/*
 * Adds an Authorization header, built from the session manager's access token, to each request
 * before passing it down the chain. The first attempt passes a null error callback. If it fails
 * with a 401 HttpFailureException, the token is fetched again with GetAccessToken(true) and the
 * request is sent once more, this time with the caller's onHttpError. Other failures are logged
 * and rethrown.
 */
using System;
using System.Threading;
using Serilog;
using System.Threading.Tasks;
using NormeZo.Net.Impl.Requestors;
using System.Net;
using NormeZo.Net.Exceptions;

namespace NormeZo.Net.OAuth2.Requestors
{
    public class OAuth2Requestor : AbstractChainableRequestor
    {
        private static ILogger Logger { get; } = Log.ForContext<OAuth2Requestor>();

        private readonly IOAuth2SessionManager _sessionManager;

        public OAuth2Requestor(IOAuth2SessionManager sessionManager)
        {
            _sessionManager = sessionManager;
        }

        public override async Task<IHttpResponse<T>> DoRequest<T>(
            HttpRequest request, 
            CancellationToken cancellationToken, 
            OnHttpError onHttpError,
            OnHttpSuccess<T> onHttpSuccess)
        {
            try
            {
                var accessToken = await _sessionManager.GetAccessToken();
                AddAuthorizationHeader(request, accessToken);

                // The caller's onHttpError is withheld on this first attempt; only the retry
                // receives it.
                return await NextRequestor.DoRequest(request, cancellationToken, null, onHttpSuccess);
            }
            catch (HttpFailureException e)
            {
                if (e.StatusCode == HttpStatusCode.Unauthorized)
                {
                    Logger.Error(e.Message);
                    // Only one retry is made: an exception thrown by RetryPost leaves this catch
                    // block and is not caught by the clause below.
                    return await RetryPost(request, cancellationToken, onHttpError, onHttpSuccess);                    
                }

                throw;
            }
            catch (Exception e)
            {
                Logger.Error(e.Message);
                throw;
            }
        }

        private async Task<IHttpResponse<T>> RetryPost<T>(
            HttpRequest request, 
            CancellationToken cancellationToken, 
            OnHttpError onHttpError,
            OnHttpSuccess<T> onHttpSuccess)
        {
            var accessToken = await _sessionManager.GetAccessToken(true);
            AddAuthorizationHeader(request, accessToken);

            return await NextRequestor.DoRequest(request, cancellationToken, onHttpError, onHttpSuccess);
        }

        private void AddAuthorizationHeader(HttpRequest request, OAuth2AccessToken token)
        {
            // Formatted as the token type, a space, then the value: type Bearer with value abc
            // gives "Bearer abc".
            request.Headers["Authorization"] = 
                string.Format("{0} {1}", token.Type, token.Value);
        }
    }
}
