/*
 * Parses a Content-Range string by trying each registered handler in list order. It returns the
 * first accepting handler's result, or null when none accepts the string; only the from-to/length
 * form is registered.
 */
using System.Collections.Generic;
using System.Net.Http.Headers;
using NormeZo.Net.Headers.Parsers.Handlers;

namespace NormeZo.Net.Headers.Parsers
{
    public static class ContentRangeHeaderParser
    {
        /// <summary>
        /// List order sets precedence: when two handlers accept the same header, the earlier one
        /// wins.
        /// </summary>
        private static readonly List<IContentRangeHeaderHandler> _parsers = new List<IContentRangeHeaderHandler>
        {
            new ContentRangeMinMaxTotalHandler()
        };

        public static ContentRangeHeaderValue Parse(string header)
        {
            foreach (IContentRangeHeaderHandler currentParser in _parsers)
            {
                if (currentParser.IsValid(header))
                {
                    return currentParser.Parse(header);
                }
            }

            return null;
        }
    }
}
