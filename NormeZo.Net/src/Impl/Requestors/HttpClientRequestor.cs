/*
 * Terminal requestor: it builds an HttpRequestMessage from the HttpRequest, sends it through the
 * shared HttpClient and hands the response to the response handler. Status codes 200 to 299 go to
 * HandleSuccess with the success parser, and all others go to HandleFailure. It calls no further
 * requestor, so it ends a chain.
 */
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace NormeZo.Net.Impl.Requestors
{
	public class HttpClientRequestor : IRequestor
	{
        private const string USER_AGENT_HEADER_KEY = "User-Agent";
        private readonly HttpClient _client;
        private readonly IResponseHandler _responseHandler;
        private readonly IUserAgentProvider _userAgentProvider;

		public HttpClientRequestor(HttpClient httpClient, IResponseHandler responseHandler, IUserAgentProvider userAgentProvider)
		{
			_client = httpClient;
            _responseHandler = responseHandler;
            _userAgentProvider = userAgentProvider;
		}

		public async Task<IHttpResponse<T>> DoRequest<T>(HttpRequest request, CancellationToken cancellationToken, OnHttpError onHttpError, OnHttpSuccess<T> onHttpSuccess)
		{
            var message = new HttpRequestMessage(request.Method, request.Uri);

            if (request.Content != null)
            {
                message.Content = request.Content;
            }

			if (request.Headers != null)
			{
				foreach (var rh in request.Headers)
				{
					// HttpRequestHeaders.Add validates each name and value and throws on content
					// header names such as Content-Type, which must be set on request.Content
					// instead.
					message.Headers.Add(rh.Key, rh.Value);
				}
			}

            // The provider's user agent is added only when the request supplies no User-Agent
            // entry. TryAddWithoutValidation also accepts strings that strict header parsing would
            // reject.
            if (_userAgentProvider != null && (request.Headers == null || !request.Headers.ContainsKey(USER_AGENT_HEADER_KEY)))
            {
                string userAgent = _userAgentProvider.GetUserAgent();
                if (!string.IsNullOrEmpty(userAgent))
                {
                    message.Headers.TryAddWithoutValidation(USER_AGENT_HEADER_KEY, userAgent);
                }
            }

			// The response is disposed once the handler returns, so handlers must read everything
			// they need from it inside the call.
			using (var response = await _client.SendAsync(message, cancellationToken).ConfigureAwait(false))
			{
				// Example: 204 goes to HandleSuccess, while 199 or 301 goes to HandleFailure.
				if ((int)response.StatusCode >= 200 && (int)response.StatusCode < 300)
				{
					return await _responseHandler.HandleSuccess(response, onHttpSuccess);
				}

				return await _responseHandler.HandleFailure<T>(response);
			}
		}
    }
}
