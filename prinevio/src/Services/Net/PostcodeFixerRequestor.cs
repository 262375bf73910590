/*
 * Sits in a chain of requestors and retries a request once if the next requestor fails with HTTP
 * 401. On a 401 it fetches the current user's postcode from the personal space service, stores it
 * on the login credentials, writes it into the request's postcode header and sends the request
 * again. A signed-in user is required before any request goes out.
 */
#region

using System;
using System.Threading;
using System.Threading.Tasks;
using Nito.AsyncEx;
using Serilog;
using SQLite.Net;
using NormeZo.Net;
using NormeZo.Net.Exceptions;
using NormeZo.Net.Impl;
using NormeZo.Net.Impl.Requestors;
using SeldeTo.Core.Model;
using SeldeTo.Core.Session;
using prinevio.Sources.Extensions;
using prinevio.Sources.Model.User;
using prinevio.Sources.Services.PersonalSpace;

#endregion

namespace prinevio.Sources.Services.Net
{
    public class PostcodeFixerRequestor : AbstractChainableRequestor
    {
        /// <summary>
        /// Header name for the postcode; the personal space lookup sends its postcode under the
        /// same name.
        /// </summary>
        public const string POSTCODE_KEY = "codePostal";

        private IPersonalSpaceService _personalSpace;
        private ISessionManager<IPeUser> _sessionManager;

        public PostcodeFixerRequestor (IPersonalSpaceService personalSpace, ISessionManager<IPeUser> sessionManager)
        {
            _personalSpace = personalSpace;
            _sessionManager = sessionManager;
        }

        #region IRequestor implementation

        #region Logger

        private static ILogger Logger = Serilog.Log.ForContext<PostcodeFixerRequestor> ();

        #endregion

        public override async Task<IHttpResponse<T>> DoRequest<T> (HttpRequest request,
                                                                   CancellationToken cancellationToken,
                                                                   OnHttpError onHttpError,
                                                                   OnHttpSuccess<T> onHttpSuccess)
        {
            IHttpResponse<T> response;

            var user = _sessionManager.CurrentUser;
            // Checked before the first attempt, so a missing session fails at once rather than
            // after a 401.
            if (user == null) {
                throw new InvalidOperationException ("user is null");
            }

            var postcode = "";

            try {
                // Passes null instead of onHttpError, so the caller's error callback is not
                // forwarded down the chain.
                response = await NextRequestor.DoRequest (request, cancellationToken, null, onHttpSuccess);
                return response;
            } catch (HttpFailureException ex) {
                // Unauthorized -> fetch the postcode and retry
                if (ex.StatusCode == System.Net.HttpStatusCode.Unauthorized) {
                    try {
                        // If this lookup throws, or returns no info so that reading Postcode
                        // throws, the original 401 exception is rethrown after logging.
                        var info = await _personalSpace.GetFullInformation (user.Credentials);
                        postcode = info.Postcode;
                    } catch (Exception e) {
                        Logger.Error (e, "DoRequest : Cannot fix postcode");
                        throw ex; // throw 401 exception
                    }
                    // Only PeLoginCredentials keep the new postcode; other credential types still
                    // get it in the header for this retry.
                    if (user.Credentials is PeLoginCredentials) {
                        (user.Credentials as PeLoginCredentials).PostCode = postcode;
                    }
                    request.ReplaceHeader (POSTCODE_KEY, postcode);
                    // Only one retry is made, and its exceptions are not handled here, so they
                    // reach the caller.
                    response = await NextRequestor.DoRequest (request, cancellationToken, null, onHttpSuccess);
                    return response;
                } else {
                    throw ex;
                }
            } catch (Exception e) {
                Logger.Sensitive ().Error (e, "in DoRequest : for {0}", "in DoRequest", request.Uri.AbsoluteUri);
                throw e;
            }
        }
        #endregion
    }
}
