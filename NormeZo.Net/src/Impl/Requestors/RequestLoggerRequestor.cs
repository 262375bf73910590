/*
 * Logs each outgoing request at debug level, then forwards it unchanged to NextRequestor. The log
 * covers the method and URL, the merged client-default and per-request headers, the content
 * headers and a text rendering of the body. When the logging configuration's sensitive check is
 * enabled, headers and body are logged as empty strings. The body text is cached against the last
 * request object, so the same HttpRequest instance passing through again is not read a second
 * time.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading;
using System.Threading.Tasks;
using NormeZo.LoggerFacade;
using NormeZo.Net.Extensions;

namespace NormeZo.Net.Impl.Requestors
{
    public class RequestLoggerRequestor : AbstractChainableRequestor
    {
        private static readonly ILogger Logger = Log.ForContext<RequestLoggerRequestor>();

        private readonly HttpClient _httpClient;

        /// <summary>
        /// Holds the last request whose body was logged, together with its rendered text. It is
        /// matched by reference and cleared when a request without content is logged; since only
        /// one entry is kept, interleaved requests overwrite each other.
        /// </summary>
        private Tuple<HttpRequest, string> _contentAsStringCache;

        public RequestLoggerRequestor(HttpClient httpClient)
        {
            _httpClient = httpClient;
        }

        public RequestLoggerRequestor(HttpClient httpClient, IRequestor requestor)
            : base(requestor)
        {
            _httpClient = httpClient;
        }

        public override async Task<IHttpResponse<T>> DoRequest<T>(HttpRequest request, CancellationToken cancellationToken, OnHttpError onHttpError, OnHttpSuccess<T> onHttpSuccess)
        {
            // All logging, including any body read, completes before the request goes down the
            // chain.
            await LogRequest(request, _httpClient);
            
            return await NextRequestor.DoRequest(request, cancellationToken, onHttpError, onHttpSuccess);
        }

        private async Task LogRequest(HttpRequest request, HttpClient httpClient)
        {
            Logger.Debug("Starting http request method ={0}, url=*{1}|{2}*", request.Method.Method, request.Uri?.AbsoluteUri, request.Uri?.WithoutQuery());

            IDictionary<string, string> requestHeaders = RetrieveAllHeaders(request.Headers, httpClient);
            if (requestHeaders.Count > 0)
            {
                Logger.Debug("Request headers: *{0}*", FormatHeaders(requestHeaders));
            }

            // HasContent counts only content whose Content-Length is known and above zero; empty
            // content or content of unknown length is not read.
            bool hasContent = HasContent(request.Content);

            if (HasContentHeaders(request.Content))
            {
                Logger.Debug("Request content-headers: *{0}*", FormatContentHeaders(request.Content.Headers));
            }

            if (hasContent)
            {
                // A repeated pass of the same request object reuses the cached text instead of
                // reading the body again.
                string contentAsString = await FormatContentWithCache(request);
                Logger.Debug("Request content: *{0}*", contentAsString);
            }
            else
            {
                _contentAsStringCache = null;
            }
        }

        /// <summary>
        /// Retrieves all headers that will eventually be sent in the request, including default headers from httpClient.
        /// Values of a header present in both httpClient and httpRequest are joined with commas.
        /// </summary>
        private IDictionary<string, string> RetrieveAllHeaders(IDictionary<string, string> requestHeaders, HttpClient httpClient)
        {
            // httpclient default headers
            IDictionary<string, string> allHeaders = httpClient.DefaultRequestHeaders.ToDictionary();

            // Example: a client default Accept of "a" and a request Accept of "b" merge into
            // Accept = "a,b". Grouping compares keys with exact, case-sensitive matching, so
            // "accept" and "Accept" stay separate entries.
            if (requestHeaders != null)
            {
                // basically concats headers from httpclient with headers from httpRequest,
                // then groups by header name, and formats all values of same header with comma separated values in one string.
                allHeaders = allHeaders.Concat(requestHeaders)
                                       .GroupBy(d => d.Key)
                                       .ToDictionary(group => group.Key, group => string.Join(",", group.Select(kvp => kvp.Value).ToList()));
            }
            return allHeaders;
        }

        private bool HasContentHeaders(HttpContent httpContent)
        {
            // Starts an enumeration only to learn whether at least one content header exists.
            return httpContent?.Headers != null && httpContent.Headers.GetEnumerator().MoveNext();
        }

        private bool HasContent(HttpContent content)
        {
            // A null content, null headers or a missing length all make the lifted comparison
            // false.
            return content?.Headers?.ContentLength > 0;
        }

        /// <summary>
        /// Formats headers in form Key1=Value1; Key2=Value2 in case SensitiveCheckEnabled is false, otherwise returns empty string
        /// </summary>
        private string FormatHeaders(IDictionary<string, string> headersDict)
        {
            // With the sensitive check enabled, an empty string is logged in place of the headers.
            if (Log.Configuration.IsSensitiveCheckEnabled)
            {
                return string.Empty;
            }

            // Example: {Accept: "a,b", Host: "x"} becomes "Accept=a,b; Host=x", in dictionary
            // enumeration order.
            List<string> prettifiedHeaders = headersDict.Select(hdr => string.Format("{0}={1}", hdr.Key, hdr.Value)).ToList();

            return string.Join("; ", prettifiedHeaders);
        }

        /// <summary>
        /// Formats a given http content headers in form Key1=Value1; Key2=Value2 in case SensitiveCheckEnabled is false, otherwise returns empty string
        /// </summary>
        private string FormatContentHeaders(HttpContentHeaders contentHeaders)
        {
            // A null header collection also yields an empty string.
            if (contentHeaders == null || Log.Configuration.IsSensitiveCheckEnabled)
            {
                return string.Empty;
            }

            return FormatHeaders(contentHeaders.ToDictionary());
        }
        
        private async Task<string> FormatContentWithCache(HttpRequest httpRequest)
        {
            Tuple<HttpRequest, string> cache = _contentAsStringCache;
            // The request is compared by reference, so the cached text is reused only for the very
            // same HttpRequest instance.
            if (cache != null && cache.Item1 == httpRequest)
            {
                return cache.Item2;
            }

            string contentAsString = await FormatContent(httpRequest.Content);

            // The field is read once into a local and replaced with a new immutable tuple, so a
            // request and its text always come from the same entry.
            _contentAsStringCache = Tuple.Create(httpRequest, contentAsString);

            return contentAsString;
        }

        private async Task<string> FormatContent(HttpContent httpContent)
        {
            if (Log.Configuration.IsSensitiveCheckEnabled)
            {
                return string.Empty;
            }

            string mediaType = httpContent?.Headers?.ContentType?.MediaType ?? string.Empty;
            // MediaType excludes parameters, so "application/json; charset=utf-8" still matches. A
            // missing Content-Type gives an empty string and the binary placeholder.
            bool textOrKnownContent = mediaType.StartsWith("text") || mediaType == "application/json" || mediaType == "application/x-www-form-urlencoded";

            if (textOrKnownContent)
            {
                Stream httpStream = await httpContent.ReadAsStreamAsync();
                // Reads the whole body into the log string, whatever its size.
                return new StreamReader(httpStream).ReadToEnd();
            }

            return "* binary or multipart content *";
        }
    }
}
