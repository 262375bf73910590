/*
 * Produces HttpMessageHandler instances through one parameterless Create method.
 */
using System.Net.Http;
using System.Net.Http.Headers;

namespace NormeZo.Net
{
    public interface IHttpMessageHandlerFactory
    {
        HttpMessageHandler Create();
    }
}
