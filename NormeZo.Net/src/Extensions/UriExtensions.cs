/*
 * Extension methods that build and inspect URIs as strings: appending path segments, parsing and
 * adding query parameters, and stripping the query. Each builder starts from AbsoluteUri and
 * returns a new Uri, except where noted.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;

namespace NormeZo.Net.Extensions
{
    public static class UriExtensions
    {
        public static Uri Append(this Uri uri, params string[] paths)
        {
            return new Uri(paths.Aggregate(uri.AbsoluteUri, (current, path) => $"{current.TrimEnd('/')}/{path.TrimStart('/')}"));
        }

        public static Uri AppendEscapingDataString(this Uri uri, string dataString)
        {
            // Escaping first turns a slash into %2F, so "a/b" stays one segment.
            var escapedDataString = Uri.EscapeDataString(dataString);
            return uri.Append(escapedDataString);
        }

        public static Dictionary<string, string> ParseQueryString(this Uri uri)
        {
            var query = uri.Query;

            // Uri.Query is empty when there is no query, so this branch returns an empty
            // dictionary.
            if (query.Contains("?"))
            {
                query = query.Substring(query.IndexOf('?') + 1);
                if (string.IsNullOrWhiteSpace(query))
                {
                    return new Dictionary<string, string>();
                }
            }
            else
            {
                return new Dictionary<string, string>();
            }

            var values = new Dictionary<string, string>();
            // For a repeated key the last value is kept. A pair with more than one "=" keeps only
            // its key and gets an empty value, as does a key with no "=".
            foreach (string vp in Regex.Split(query, "&"))
            {
                // Keys and values are kept as they appear in the query, with no percent-decoding.
                var parts = Regex.Split(vp, "=");
                if (parts.Length == 2)
                    values[parts[0]] = parts[1];
                else
                    values[parts[0]] = string.Empty;
            }

            return values;
        }

        public static Uri AddQueryString(this Uri uri, Dictionary<string, string> parameters)
        {
            var startUri = uri.AbsoluteUri; // Need to cache original uri

            var stringBuilder = new StringBuilder();
            // With null or empty parameters, the result is a new Uri with the same absolute
            // string.
            if (parameters != null && parameters.Count > 0)
            {
                stringBuilder.Append(startUri.Contains("?") ? "&" : "?");

                foreach (var parameter in parameters)
                {
                    stringBuilder.Append(parameter.Key).Append("=").Append(WebUtility.UrlEncode(parameter.Value));
                    stringBuilder.Append("&");
                }
            }

            var destinationUriSb = new StringBuilder();
            destinationUriSb.Append(startUri);
            destinationUriSb.Append(stringBuilder.ToString().TrimEnd('&'));
            return new Uri(destinationUriSb.ToString());
        }

        public static Uri AddQueryString(this Uri uri, string keyParam, string valueParam)
        {
            // A blank key or value makes this a no-op that returns the same instance.
            if (string.IsNullOrWhiteSpace(keyParam) || string.IsNullOrWhiteSpace(valueParam))
            {
                return uri;
            }

            var startUri = uri.AbsoluteUri; // Need to cache original uri

            var destinationUri = new StringBuilder(startUri)
                .Append(startUri.Contains("?") ? "&" : "?")
                .Append(keyParam)
                .Append("=")
                .Append(WebUtility.UrlEncode(valueParam))
                .ToString();

            return new Uri(destinationUri);
        }

        public static string WithoutQuery(this Uri uri)
        {
            // Cuts at the first '?', so a fragment that follows the query is dropped too.
            return uri.AbsoluteUri.Split('?')[0];
        }
    }
}
