/*
 * Sends a request through a shared HttpClient and passes the reply to a response handler. It
 * copies the query's method, URL, content and custom headers into a message and adds the provided
 * user agent. It waits for the whole body to be buffered before continuing. Success status codes
 * go to HandleSuccess with the caller's parser, and all other codes go to HandleFailure.
 */
using Plugin.Connectivity.Abstractions;
using Serilog;
using System;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using NormeZo.Net.Exceptions;
namespace NormeZo.Net.Impl.Requestors
{
	public class HttpClientRequestor : IRequestor
	{        
		const string USER_AGENT_HEADER_KEY = "User-Agent";

        private readonly HttpClient _client;
		private readonly IResponseHandler _responseHandler;
		private readonly IUserAgentProvider _userAgentProvider;
        
		public HttpClientRequestor(HttpClient httpClient, IResponseHandler responseHandler, IUserAgentProvider userAgentProvider)
		{
			_client = httpClient;
			_responseHandler = responseHandler;
			_userAgentProvider = userAgentProvider;
		}

		public async Task<IHttpResponse<T>> DoRequest<T>(HttpRequest request, CancellationToken cancellationToken, OnHttpError onHttpError, OnHttpSuccess<T> parser)
		{
        	using (var httpReqMsg = new HttpRequestMessage(request.Query.Method, request.Query.Url))
        	{
                httpReqMsg.Content = request.Query.Content;

				// set user-agent
				httpReqMsg.Headers.UserAgent.ParseAdd(_userAgentProvider.UserAgent);
				// set custom headers
				foreach (var head in request.Query.Headers)
				{
					// These are request headers, so content headers such as Content-Type belong on
					// the query's Content instead.
					httpReqMsg.Headers.Add(head.Key, head.Value);
				}

                // The response is disposed when this block exits, so the handler must finish
                // reading the body before it returns.
                using (var response = await _client
                    .SendAsync(httpReqMsg, HttpCompletionOption.ResponseContentRead, cancellationToken)
                    .ConfigureAwait(false))
                {
                    HttpResponseException.ThrowOnFailure(response);

                    if (response.IsSuccessStatusCode)
                    {
                        return await _responseHandler.HandleSuccess(response, parser);
                    }
                    else
                    {
                        return await _responseHandler.HandleFailure<T>(response);
                    }
                }
            }

        }
    }
}
