namespace NormeZo.Net.OAuth2
{
    public static class HttpRequestExtensions
    {
        /// <summary>
        /// Sets the authorization header of a request with an OAuth token.
        /// </summary>
        /// <param name="request">The request to update.</param>
        /// <param name="token">The OAuth token used to set request header.</param>
        public static void SetAuthorizationHeader(this HttpRequest request, OAuth2AccessToken token)
        {
            // With a null token the header is just " ". A token with a Type of "Bearer" gives
            // "Bearer <value>".
            request.Headers["Authorization"] = (token?.Type + " " + token?.Value);
        }
    }
}
