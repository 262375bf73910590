/*
 * Describes one HTTP request whose properties can only be set through the nested Builder. Each
 * Builder method sets one property on a single shared instance and returns the builder for
 * chaining, and build hands back that same instance.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;

namespace NormeZo.Net
{
	public class HttpRequest
	{
		public class Builder
		{
			/// <summary>
			/// build returns this object rather than a copy, so builder calls made after build
			/// still change the request already returned.
			/// </summary>
			private readonly HttpRequest request = new HttpRequest();

			public Builder()
			{
			}

			public Builder Method(HttpMethod method)
			{
				request.Method = method;
				return this;
			}

			public Builder Url(string url)
			{
				// new Uri(string) throws UriFormatException for a relative or malformed string.
				request.Uri = new Uri(url);
				return this;
			}

			public Builder Url(Uri uri)
			{
				request.Uri = uri;
				return this;
			}

			public Builder Headers(IDictionary<string, string> headers)
			{
				// Headers stays null unless this is called, and passing null here stores an empty
				// dictionary instead.
				request.Headers = headers ?? new Dictionary<string, string>();
				return this;
			}

			public Builder Content(string content)
			{
				request.Content = new StringContent(content);
				return this;
			}

			public Builder Content(IDictionary<string, string> content)
			{
				// The Content overloads all overwrite the same property, so the last call wins.
				request.Content = new FormUrlEncodedContent(content);
				return this;
			}

			public Builder Content(HttpContent content)
			{
				request.Content = content;
				return this;
			}

			public HttpRequest build()
			{
				return request;
			}
		}

		#region Properties

		public Uri Uri { get; private set; }

		public HttpMethod Method { get; private set; }

		public HttpContent Content { get; private set; }

		public IDictionary<string, string> Headers { get; private set; }

		#endregion Properties

		public HttpRequest()
		{
		}
	}
}
