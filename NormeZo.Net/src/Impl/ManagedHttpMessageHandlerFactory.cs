/*
 * Returns a new HttpClientHandler with default settings on every Create call; nothing is cached.
 */
using System.Net.Http;

namespace NormeZo.Net.Impl
{
    public class ManagedHttpMessageHandlerFactory : IHttpMessageHandlerFactory
    {
        public HttpMessageHandler Create()
        {
            return new HttpClientHandler();
        }
    }
}
