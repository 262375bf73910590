/*
 * Builds a JSON request body from an arbitrary object, configured fluently before first use.
 * WithCharset, EscapeNonAscii and IgnoreNullValues change this instance and return it for
 * chaining, and the last two share one lazily created serializer settings object. Content
 * serializes the data and builds the body on first access, then caches it. Configuration calls
 * made after that first access do not change the returned content.
 */
using Newtonsoft.Json;
using System;
using System.Net.Http;
using System.Net.Http.Headers;

namespace NormeZo.Net.Contents
{
    public class JsonContent : IHttpServiceContent
    {
        private readonly object _data;
        private string _charset;
        /// <summary>
        /// Stays null until an option needs it, so Build uses the default serializer when no option
        /// was set.
        /// </summary>
        private JsonSerializerSettings _serializerSettings;
        private HttpContent _content;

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

        public JsonContent(object data)
        {
            _data = data;
        }

        [Obsolete("use WithCharset() instead")]
        public JsonContent(object data, string charset)
        {
            _data = data;
            _charset = charset;
            _serializerSettings = null;
        }
        
        /// <summary>
        /// Sets the charset parameter of the Content-Type header and encodes the body in it. A null
        /// charset leaves the header as plain "application/json".
        /// </summary>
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

        private void InitSerializerSettings()
        {
            if (_serializerSettings == null)
            {
                _serializerSettings = new JsonSerializerSettings();
            }
        }
       
        private HttpContent Build()
        {
            var json = _serializerSettings != null
                        ? JsonConvert.SerializeObject(_data, _serializerSettings)
                        : JsonConvert.SerializeObject(_data);

            // With a charset, Encoding.GetEncoding resolves the name, and an unsupported name
            // makes that call throw.
            var content = _charset != null ? new StringContent(json, System.Text.Encoding.GetEncoding(_charset)) : new StringContent(json);

            // Parsing replaces the text/plain type that StringContent sets, and the charset is
            // added back only when one was given, for example "application/json; charset=utf-8".
            content.Headers.ContentType = MediaTypeHeaderValue.Parse("application/json");
            if (_charset != null)
            {
                content.Headers.ContentType.CharSet = _charset;
            }
          
            return content;
        }
    }
}
