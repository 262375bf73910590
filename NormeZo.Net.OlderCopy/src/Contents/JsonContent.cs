/*
 * Serializes any object to JSON with Newtonsoft.Json and wraps it as an HttpContent whose type is
 * application/json. The fluent calls only change fields, and the content is built on the first
 * read of Content and then cached.
 */
using System;
using System.Net.Http;
using System.Net.Http.Headers;
using Newtonsoft.Json;

namespace NormeZo.Net.Contents
{
	public class JsonContent : IHttpServiceContent
	{
		private object _data;
		private string _charset;
		private JsonSerializerSettings _serializerSettings;
		private HttpContent _content;

		public JsonContent(object data)
		{
			_data = data;
		}

		[Obsolete("use WithCharset() instead")]
		public JsonContent(object data, string charset = null)
		{
			_data = data;
			_charset = charset;
			_serializerSettings = null;
		}

		/// <summary>
		/// The content is built once, on first access, so options set after that read do not change
		/// the content returned.
		/// </summary>
		public HttpContent Content
		{
			get
			{
				if (_content == null)
				{
					_content = Build();
				}
				return _content;
			}
		}

		public JsonContent WithCharset(string charset)
		{
			_charset = charset;
			return this;
		}

		public JsonContent EscapeNonAscii()
		{
			InitSerializerSettings();
			_serializerSettings.StringEscapeHandling = StringEscapeHandling.EscapeNonAscii;
			return this;
		}

		public JsonContent IgnoreNullValues()
		{
			InitSerializerSettings();
			_serializerSettings.NullValueHandling = NullValueHandling.Ignore;
			return this;
		}

		/// <summary>
		/// Settings stay null until an option needs them, so Build uses the JsonConvert defaults
		/// when no option was set.
		/// </summary>
		private void InitSerializerSettings()
		{
			if (_serializerSettings == null)
			{
				_serializerSettings = new JsonSerializerSettings();
			}
		}

		private HttpContent Build()
		{
			var jsonString = _serializerSettings != null ? JsonConvert.SerializeObject(_data, _serializerSettings) : JsonConvert.SerializeObject(_data);

			var content = _charset != null ? new StringContent(jsonString, System.Text.Encoding.GetEncoding(_charset)) : new StringContent(jsonString);
			// This replaces the text/plain type that StringContent sets by default; without a
			// charset the header has no charset parameter.
			content.Headers.ContentType = MediaTypeHeaderValue.Parse("application/json");
			// The charset name picks the encoding and is also written into the header, so "utf-8"
			// gives application/json; charset=utf-8.
			if (_charset != null)
			{
				content.Headers.ContentType.CharSet = _charset;
			}

			return content;
		}
	}
}
