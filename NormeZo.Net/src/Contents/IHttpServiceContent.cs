/*
 * Supplies a request body as ready-to-send HTTP content.
 */
using System.Net.Http;

namespace NormeZo.Net.Contents
{
    public interface IHttpServiceContent
    {
        HttpContent Content { get; }
    }
}
