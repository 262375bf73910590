/*
 * Flattens any HttpHeaders collection into a plain string dictionary with one entry per header
 * name, joining that header's values into one comma-separated string; a null source gives an empty
 * dictionary.
 */
using System.Collections.Generic;
using System.Net.Http.Headers;

namespace NormeZo.Net.Extensions
{
    public static class HttpHeadersExtensions
    {
        public static IDictionary<string, string> ToDictionary(this HttpHeaders source)
        {
            var httpHeadersDict = new Dictionary<string, string>();

            if (source != null)
            {
                foreach (KeyValuePair<string, IEnumerable<string>> header in source)
                {
                    // Example: a header with the values "gzip" and "br" is stored as "gzip,br",
                    // with no space after the comma.
                    httpHeadersDict.Add(header.Key, string.Join(",", header.Value));
                }
            }

            return httpHeadersDict;
        }
    }
}
