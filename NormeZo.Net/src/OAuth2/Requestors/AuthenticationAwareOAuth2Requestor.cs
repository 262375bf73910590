/*
 * Adds an OAuth2 token to each request and passes it to the next requestor, refusing to send
 * anything while the session manager reports no authenticated session. The order is: optional
 * bypass, optional debug log, authentication check, token fetch with false, then send. A 401 reply
 * triggers exactly one resend with a token fetched with true. Both session expiry and the
 * unauthenticated state become TaskCanceledException, so callers see them as cancellations.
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
    public class AuthenticationAwareOAuth2Requestor : AbstractChainableRequestor, IBypassableRequestor
    {
        public bool BypassEnabled { get; set; }
        public BypassRequestorPredicate BypassPredicate { get; set; }

        private static ILogger Logger = LoggerFacade.Log.ForContext<AuthenticationAwareOAuth2Requestor>();
        private readonly IOAuth2SessionManager _sessionManager;
        private bool _logsEnabled;

        public AuthenticationAwareOAuth2Requestor(IOAuth2SessionManager sessionManager, bool logsEnabled)
        {
            _sessionManager = sessionManager;
            _logsEnabled = logsEnabled;
        }

        public override async Task<IHttpResponse<T>> DoRequest<T>(HttpRequest request,
            CancellationToken cancellationToken = default, OnHttpError onHttpError = null,
            OnHttpSuccess<T> onHttpSuccess = null)
        {
            if (BypassEnabled)
            {
                // With bypass on, a null predicate bypasses every request, otherwise only the
                // requests it accepts. Bypassed requests skip the session check and get no
                // Authorization header from this requestor.
                if (BypassPredicate == null || BypassPredicate(this, request))
                {
                    return await NextRequestor.DoRequest(request, cancellationToken, null, onHttpSuccess);

                }
            }

            // The ?. operators let a missing CurrentSession log empty fields instead of throwing.
            if (_logsEnabled)
            {
                Logger.Debug("Start request. Uri:{0}. Session:(Auth:{1} Exp:{2} Date:{3})", request.Uri.WithoutQuery(),
                    _sessionManager.CurrentSession?.IsAuthenticated(), _sessionManager.CurrentSession?.IsExpired(),
                    _sessionManager.CurrentSession?.AccessToken?.ExpireAt);
            }

            // Checked before any token fetch, so an unauthenticated session never reaches the next
            // requestor.
            var authenticated = await _sessionManager.IsAuthenticated();
            if (!authenticated)
            {
                throw new TaskCanceledException("Session is not authenticated");
            }

            try
            {
                var accessToken = await _sessionManager.GetAccessToken(false);
                request.SetAuthorizationHeader(accessToken);
                // The caller's onHttpError is withheld on this first attempt and passed only on
                // the retry.
                return await NextRequestor.DoRequest(request, cancellationToken, null, onHttpSuccess);

            }
            catch (HttpFailureException e)
            {
                // Only 401 is retried, and only once. RetryDoRequest runs inside this catch, so
                // its failures skip the sibling catch blocks and reach the caller. Other statuses
                // are rethrown without the general catch's log line.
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
                throw new TaskCanceledException("Session expired");
            }
            catch (Exception ex)
            {
                // Logs the URI without its query string, then rethrows the original exception with
                // its stack intact.
                Logger.Error("Unhandled exeption:{0}. Uri:{1}", ex.Message, request.Uri.WithoutQuery());
                throw;
            }


        }

        /// <summary>
        /// Fetches the token with true instead of false. Expiry during this fetch or send becomes a
        /// TaskCanceledException with the default message.
        /// </summary>
        private async Task<IHttpResponse<T>> RetryDoRequest<T>(HttpRequest request,
            CancellationToken cancellationToken = default, OnHttpError onHttpError = null,
            OnHttpSuccess<T> onHttpSuccess = null)
        {
            try
            {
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
