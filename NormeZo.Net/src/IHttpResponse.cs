/*
 * Response contract with success and emptiness flags, data, error text, status, reason phrase and
 * header lookup. The generic variant narrows Data to T and is covariant in it.
 */
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;

namespace NormeZo.Net
{
    public interface IHttpResponse
    {
        bool IsSuccess { get; }

        bool IsEmpty { get; }

        object Data { get; }

        string Error { get; }

        HttpStatusCode StatusCode { get; }

        string ReasonPhrase { get; }

        void EnsureSuccessStatusCode();

        string Header(string key);
    }

    public interface IHttpResponse<out T> : IHttpResponse
    {
        new T Data { get; }
    }
}
