/*
 * Checks and parses raw Content-Range header strings into ContentRangeHeaderValue objects.
 */
using System.Net.Http.Headers;

namespace NormeZo.Net.Headers.Parsers
{
    public interface IContentRangeHeaderHandler
    {
        bool IsValid(string header);

        ContentRangeHeaderValue Parse(string header);
    }
}
