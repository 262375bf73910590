using System;
using System.Net.Http.Headers;
using NormeZo.LoggerFacade;

namespace NormeZo.Net.Impl.Headers
{
    /// <summary>
    /// This implementation exists for one reason only - to avoid HttpRequestException : Misused header name, make sure request headers are used with HttpRequestMessage, response headers with HttpResponseMessage, and content headers with HttpContent objects.
    /// </summary>
    public class DefaultHttpHeaders : HttpHeaders
    {
        /// <summary>
        /// Shared by all instances to log headers that needed the unvalidated fallback.
        /// </summary>
        private static readonly ILogger Logger = Log.ForContext<DefaultHttpHeaders>();

        public DefaultHttpHeaders(params HttpHeaders[] httpHeaders)
            : base()
        {
            // Sources are merged in order; a header present in more than one gets the values from
            // each.
            foreach (HttpHeaders headers in httpHeaders)
            {
                AddHeaders(headers);
            }
        }

        private void AddHeaders(HttpHeaders headers)
        {
            // A null source is skipped, so a response without content adds only its message
            // headers.
            if (headers == null)
            {
                return;
            }

            foreach (var header in headers)
            {
                try
                {
                    Add(header.Key, header.Value);
                }
                catch (Exception)
                {
                    Logger.Warn("Failed to add response http header with validation. {0}:{1} => Ignore exception and do it without validation", header.Key, header.Value);
                    // A value that fails validation is kept anyway, so headers here may not parse
                    // as their typed forms.
                    TryAddWithoutValidation(header.Key, header.Value);
                }
            }
        }
    }
}
