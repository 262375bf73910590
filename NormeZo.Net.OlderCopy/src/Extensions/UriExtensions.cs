/*
 * Helpers that join path segments and query parameters onto a Uri and read its query back into a
 * dictionary. Each one works on the absolute string form and returns a new Uri, so the Uri passed
 * in is left as it was.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Net;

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
			var escaped = Uri.EscapeDataString(dataString);
			return uri.Append(escaped);
		}

		public static Dictionary<string, string> ParseQueryString(this Uri uri)
		{
			var query = uri.Query;

			// Uri.Query starts with "?" when a query exists and is empty otherwise, so a Uri
			// without a query gives an empty dictionary.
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

			var dict = new Dictionary<string, string>();

			// Values are not URL-decoded, and for a repeated key the last value is kept.
			var pairs = Regex.Split(query, "&");
			foreach (var pair in pairs)
			{
				// A pair that does not split into exactly two parts maps its key to an empty
				// string. For example, both "flag" and "a=1=2" store an empty value.
				var keyValue = Regex.Split(pair, "=");
				if (keyValue.Length == 2)
				{
					dict[keyValue[0]] = keyValue[1];
				}
				else
				{
					dict[keyValue[0]] = String.Empty;
				}
			}

			return dict;
		}

		public static Uri AddQueryString(this Uri uri, Dictionary<string, string> parameters)
		{
			var startUri = uri.AbsoluteUri;
			var sb = new StringBuilder();
			if (parameters != null && parameters.Count > 0)
			{
				// An absolute URI that already has a query gets "&" before the new pairs. Keys are
				// added as they are, and values are URL-encoded.
				if (!startUri.Contains("?"))
					sb.Append("?");
				else
					sb.Append("&");

				foreach (var param in parameters)
				{
					sb.Append(param.Key)
						.Append("=")
						.Append(WebUtility.UrlEncode(param.Value));
					sb.Append("&");
				}
			}

			var buffer = new StringBuilder();
			buffer.Append(startUri);
			// This removes the trailing "&" left by the loop. With null or empty parameters, the
			// result equals the original absolute URI.
			buffer.Append(sb.ToString().TrimEnd('&'));

			return new Uri(buffer.ToString());
		}
	}
}
