using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using Serilog;

namespace NormeZo.Net
{
	public class HttpClientBuilder
	{
		#region Logging
		static readonly Serilog.ILogger Logger = Serilog.Log.ForContext<HttpClientBuilder>();
		#endregion Logging

		#region Constants

		static readonly string GZIP = "gzip";
		static readonly string DEFLATE = "deflate";

		#endregion Constants

		private bool _enableGZIP;
		private bool _closeConnection;
		private bool _allowCookiesInHeaders;

		private TimeSpan? _timeout;

		private HttpClientHandler _handler;

		private readonly IDictionary<string, string> _headers = new Dictionary<string, string>();

		public HttpClientBuilder()
		{
		}

		public HttpClientBuilder EnableGZIP(bool value)
		{
			_enableGZIP = value;
			return this;
		}

		public HttpClientBuilder CloseConnection(bool value)
		{
			_closeConnection = value;
			return this;
		}

		public HttpClientBuilder Header(string key, string value)
		{
			// Dictionary.Add throws on a repeated key, so each header name may be set only once
			// per builder.
			_headers.Add(key, value);
			return this;
		}

		public HttpClientBuilder Timeout(TimeSpan value)
		{
			_timeout = value;
			return this;
		}

		/// <summary>
		/// A handler given here replaces the default one, so AllowCookiesInHeaders has no effect on
		/// it; GZIP still changes its decompression setting.
		/// </summary>
		public HttpClientBuilder Handler(HttpClientHandler handler)
		{
			_handler = handler;
			return this;
		}

		/// <summary>
		/// In some complex scenarios, authentication via headers (x-auth-token) and https-only cookies are competitive.
		/// In this scenario, HttpClient treats cookie as prior authentication method and uses it in each consequent request, even if "x-auth-token" has refreshed.
		/// That is HttpClient does not delete cookies from CookieContainer upon "Set-Cookie:" with past date header. 
		/// See https://stackoverflow.com/questions/13044915/httpclient-ignores-set-cookie-response-header for explanation.
		/// This can lead to authentication via stale cookie if actual x-auth-token is expired and 401 error. In this case, there is no way to delete cookies,
		/// so the application goes to infinite request loop.
		/// Since HttpClient uses its internal CookieContainer and there is no way to manually delete Http-Only cookies,
		/// the only way to mitigate this problem is to tell the client do not use cookies at all and rely only on Headers.
		/// </summary>
		/// <param name="value"></param>
		/// <returns></returns>
		public HttpClientBuilder AllowCookiesInHeaders(bool value)
		{
			_allowCookiesInHeaders = value;
			return this;
		}

		public HttpClient Build()
		{
			// UseCookies is off when cookies are allowed in headers, so cookies are neither stored
			// nor replayed by the handler.
			var handler = _handler ?? (new HttpClientHandler() { UseCookies = !_allowCookiesInHeaders });

			var httpClient = new HttpClient(handler);

			// Without a configured timeout the client keeps its own default.
			if (_timeout.HasValue)
				httpClient.Timeout = _timeout.Value;

			httpClient.DefaultRequestHeaders.ConnectionClose = _closeConnection;

			foreach (var header in _headers)
			{
				httpClient.DefaultRequestHeaders.Add(header.Key, header.Value);
			}

			// Accept-Encoding is sent only when the handler can decompress; otherwise compressed
			// bodies would reach parsers undecoded.
			if (handler.SupportsAutomaticDecompression && _enableGZIP)
			{
				// Decompression has to be set before the first request, as the handler cannot be
				// changed afterwards.
				handler.AutomaticDecompression = DecompressionMethods.GZip | DecompressionMethods.Deflate;

				httpClient.DefaultRequestHeaders.AcceptEncoding.Add(new StringWithQualityHeaderValue(GZIP));
				httpClient.DefaultRequestHeaders.AcceptEncoding.Add(new StringWithQualityHeaderValue(DEFLATE));
			}

			// The reported flags come from the handler itself, so they also reflect a handler
			// passed in from outside.
			Logger.Debug("HttpClient built : timeout={0}sec, gzip={1}, deflate={2}, cookiesInHeaders={3}", httpClient.Timeout.TotalSeconds, (handler.AutomaticDecompression & DecompressionMethods.GZip) == DecompressionMethods.GZip, (handler.AutomaticDecompression & DecompressionMethods.Deflate) == DecompressionMethods.Deflate, !handler.UseCookies);

			return httpClient;
		}
	}
}
