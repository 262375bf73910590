/*
 * Recognises Content-Range values of the exact form "from-to/length", all in decimal digits, and
 * turns them into a ContentRangeHeaderValue. IsValid gates Parse, which reads the three named
 * regex groups.
 */
using System;
using System.Net.Http.Headers;
using System.Text.RegularExpressions;

namespace NormeZo.Net.Headers.Parsers.Handlers
{
    public class ContentRangeMinMaxTotalHandler : IContentRangeHeaderHandler
    {
        private const string FROM_VALUE_REGEX_GROUP = "from";
        private const string TO_VALUE_REGEX_GROUP = "to";
        private const string LENGTH_VALUE_REGEX_GROUP = "length";

        private readonly Regex _contentRangeHeaderRegex = new Regex(@"^(?'from'\d+)-(?'to'\d+)/(?'length'\d+)$");

        public bool IsValid(string header)
        {
            return header != null && _contentRangeHeaderRegex.IsMatch(header);
        }

        public ContentRangeHeaderValue Parse(string header)
        {
            // Parse re-checks validity itself, so a direct call with a non-matching or null string
            // throws FormatException instead of returning null.
            if (!IsValid(header))
            {
                throw new FormatException("Invalid Content-Range header format.");
            }

            GroupCollection contentRangeComponents = _contentRangeHeaderRegex.Match(header)?.Groups;

            // The groups hold only digits, so the values are never negative; a digit run too long
            // for a long makes long.Parse throw OverflowException.
            long from = long.Parse(contentRangeComponents[FROM_VALUE_REGEX_GROUP].Value);
            long to = long.Parse(contentRangeComponents[TO_VALUE_REGEX_GROUP].Value);
            long length = long.Parse(contentRangeComponents[LENGTH_VALUE_REGEX_GROUP].Value);

            return new ContentRangeHeaderValue(from, to, length);
        }
    }
}
