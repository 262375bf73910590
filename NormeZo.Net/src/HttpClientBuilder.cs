using System;
using System.Collections.Generic;
using NormeZo.Net.Ssl;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Net.Security;
using NormeZo.LoggerFacade;

namespace NormeZo.Net
{
	/// <summary>
	/// Fluent builder for an HttpClient. Each setter returns this so calls can be chained, and
	/// nothing is applied until Build runs.
	/// </summary>
	public class HttpClientBuilder
	{
		private static readonly ILogger Logger = Log.ForContext<HttpClientBuilder>();

		private static readonly string GZIP = "gzip";
		private static readonly string DEFLATE = "deflate";

		private readonly IDictionary<string, string> _headers = new Dictionary<string, string>();
		private bool _enableGZIP;
		private bool _closeConnection;
		private bool _allowCookiesInHeaders;
		private TimeSpan? _timeout;
		private HttpMessageHandler _handler;
		private ISslPinningCheckService _sslPinningCheckService;

		public HttpClientBuilder EnableGZIP(bool value = true)
		{
			_enableGZIP = value;
			return this;
		}


		public HttpClientBuilder CloseConnection(bool value = true)
		{
			_closeConnection = value;
			return this;
		}

		public HttpClientBuilder Header(string key, string value)
		{
			// Dictionary.Add throws on a duplicate key, so giving the same header name twice fails
			// here rather than at Build.
			_headers.Add(key, value);
			return this;
		}

		public HttpClientBuilder Timeout(TimeSpan value)
		{
			_timeout = value;
			return this;
		}

		public HttpClientBuilder Handler(HttpMessageHandler handler)
		{
			_handler = handler;
			return this;
		}

		public HttpClientBuilder SslPinning(ISslPinningCheckService sslPinningCheckService)
		{
			_sslPinningCheckService = sslPinningCheckService;
			return this;
		}

		/// <summary>
		///     Allow cookies to be inserted in the Http Headers or not.
		///     By default this is not allowed and cookies are handled internally by the HttpClientHandler
		///     When AllowCookiesInHeaders is enabled, the cookies are not handled by the internal HttpClientHandler but
		///     set/updated in the Http Headers of the HttpRequest
		///     Only works for HttpClientHandler (iOS and Droid). Use only if you really need to
		///     manually manage cookies in the Http Headers (that means disabling cookies on platform network settings/API)
		/// </summary>
		/// <param name="value">If set to <c>true</c> value.</param>
		public HttpClientBuilder AllowCookiesInHeaders(bool value)
		{
			_allowCookiesInHeaders = value;
			return this;
		}

		public HttpClient Build()
		{
			// A custom handler replaces the default one entirely, so the pinning callback is only
			// attached when no handler is given. Without a pinning service, the callback accepts a
			// certificate only if there are no policy errors.
			var handler = _handler ?? new HttpClientHandler
			{
				ServerCertificateCustomValidationCallback = (sender, cert, chain, sslPolicyErrors) =>
					_sslPinningCheckService?.PinPublicKey(sender, cert, chain, sslPolicyErrors) ?? sslPolicyErrors == SslPolicyErrors.None
			};

			var client = new HttpClient(handler);
			if (_timeout != null)
			{
				client.Timeout = _timeout.Value;
			}

			// This is always assigned, so the default of false sends no "Connection: close"
			// header.
			client.DefaultRequestHeaders.ConnectionClose = _closeConnection;

			foreach (var header in _headers)
			{
				client.DefaultRequestHeaders.Add(header.Key, header.Value);
			}

			var gzip = false;
			var deflate = false;
			var cookiesInHeaders = false;
			// Cookie and compression settings exist only on HttpClientHandler. Any other handler
			// type skips them, and for cookies only a warning is logged.
			if (handler is HttpClientHandler hc)
			{
				hc.UseCookies = !_allowCookiesInHeaders;
				cookiesInHeaders = !hc.UseCookies;
				// Both encodings are advertised together, so gzip and deflate are reported as a
				// pair.
				if (hc.SupportsAutomaticDecompression && _enableGZIP)
				{
					hc.AutomaticDecompression = DecompressionMethods.GZip | DecompressionMethods.Deflate;
					client.DefaultRequestHeaders.AcceptEncoding.Add(new StringWithQualityHeaderValue(GZIP));
					client.DefaultRequestHeaders.AcceptEncoding.Add(new StringWithQualityHeaderValue(DEFLATE));
					gzip = true;
					deflate = true;
				}
			}
			else
			{
				if (_allowCookiesInHeaders)
					Logger.Warn("AllowCookiesInHeaders is not allowed for handler of type: {0}", handler.GetType());
			}

			// When no timeout was set, this logs the HttpClient default timeout.
			Logger.Debug("HttpClient built : timeout={0}sec, gzip={1}, deflate={2}, cookiesInHeaders={3}", client.Timeout.TotalSeconds, gzip, deflate, cookiesInHeaders);

			return client;
		}
	}
}
