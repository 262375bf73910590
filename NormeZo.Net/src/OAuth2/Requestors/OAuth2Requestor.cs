/*
 * Attaches an OAuth2 token to each request and forwards it to the next requestor, without first
 * checking that the session is authenticated. A 401 reply leads to one resend with a token fetched
 * with true. A session-expired failure leads to one resend with a token fetched again with false,
 * logged as a fallback to unauthenticated. When bypass is enabled, a null predicate lets every
 * request through without a token from this requestor.
 */
using System;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using NormeZo.LoggerFacade;
using NormeZo.Net.Exceptions;
using NormeZo.Net.Extensions;
using NormeZo.Net.Impl.Requestors;
using NormeZo.Net.OAuth2.Exceptions;

namespace NormeZo.Net.OAuth2.Requestors
{
    public class OAuth2Requestor : AbstractChainableRequestor, IBypassableRequestor
    {
        public bool BypassEnabled { get; set; }
        public BypassRequestorPredicate BypassPredicate { get; set; }

        private static ILogger Logger = LoggerFacade.Log.ForContext<OAuth2Requestor>();
        private readonly IOAuth2SessionManager _sessionManager;

        public OAuth2Requestor(IOAuth2SessionManager sessionManager)
        {
            _sessionManager = sessionManager;
        }

        public override async Task<IHttpResponse<T>> DoRequest<T>(HttpRequest request,
            CancellationToken cancellationToken = default, OnHttpError onHttpError = null,
            OnHttpSuccess<T> onHttpSuccess = null)
        {
            if (BypassEnabled)
            {
                if (BypassPredicate == null || BypassPredicate(this, request))
                {
                    return await NextRequestor.DoRequest(request, cancellationToken, null, onHttpSuccess);

                }
            }


            try
            {
                var accessToken = await _sessionManager.GetAccessToken(false);
                request.SetAuthorizationHeader(accessToken);
                // The first attempt passes null for onHttpError; only the 401 retry hands the
                // caller's callback on.
                return await NextRequestor.DoRequest(request, cancellationToken, null, onHttpSuccess);

            }
            catch (HttpFailureException e)
            {
                // Any other status is rethrown unchanged. A second 401 during the retry also
                // propagates, because it is thrown from inside this catch.
                if (e.StatusCode == HttpStatusCode.Unauthorized)
                {
                    Logger.Error("Unauthorized request : {0}. Retry with new token. Uri:{1}", e.Message,
                        request.Uri.WithoutQuery());
                    return await RetryDoRequest(request, cancellationToken, onHttpError, onHttpSuccess);


                }
                throw;
            }
            catch (AuthenticatedSessionExpiredException)
            {
                
                Logger.Error("Session expired, retry with unauthenticated. Uri:{0}", request.Uri.WithoutQuery());
                // Resends once after expiry. Because this runs inside a catch block, a second
                // expiry or a 401 here propagates to the caller instead of reaching the sibling
                // catches.
                var accessToken = await _sessionManager.GetAccessToken(false);
                request.SetAuthorizationHeader(accessToken);
                return await NextRequestor.DoRequest(request, cancellationToken, null, onHttpSuccess);
            }
            catch (Exception ex)
            {
                Logger.Error("Unhandled exception:{0}. Uri:{1}", ex.Message, request.Uri.WithoutQuery());
                throw;
            }


        }

        private async Task<IHttpResponse<T>> RetryDoRequest<T>(HttpRequest request,
            CancellationToken cancellationToken = default, OnHttpError onHttpError = null,
            OnHttpSuccess<T> onHttpSuccess = null)
        {
            try
            {
                // True here versus false elsewhere is the only difference from the first attempt's
                // token fetch.
                var accessToken = await _sessionManager.GetAccessToken(true);
                request.SetAuthorizationHeader(accessToken);
                return await NextRequestor.DoRequest(request, cancellationToken, onHttpError, onHttpSuccess);

            }
            catch (AuthenticatedSessionExpiredException)
            {
                throw new TaskCanceledException();
            }
        }

    }

}
