using System.Net;
using System.Net.Http.Headers;

namespace NormeZo.Net
{
    /// <summary>
    /// Interface of a http response
    /// </summary>
    public interface IHttpResponse
    {
        /// <summary>
        /// Success flag
        /// </summary>
        bool IsSuccess { get; }

        /// <summary>
        /// Empty flag
        /// </summary>
        bool IsEmpty { get; }

        /// <summary>
        /// readonly Data result
        /// </summary>
        object Data { get; }

        /// <summary>
        /// readonly Error message
        /// </summary>
        string Error { get; }

        /// <summary>
        /// Http Status code
        /// </summary>
        HttpStatusCode StatusCode { get; }

        /// <summary>
        /// Http Reason phrase
        /// </summary>
        string ReasonPhrase { get; }

        /// <summary>
        /// Ensures the success status code.
        /// </summary>
        void EnsureSuccessStatusCode();

        /// <summary>
        /// Gets the value from a header.
        /// </summary>
        /// <param name="key">The header key.</param>
        string Header(string key);
    }

    /// <summary>
    /// Interface of a http response
    /// </summary>
    public interface IHttpResponse<T> : IHttpResponse
    {
        /// <summary>
        /// readonly Data result
        /// </summary>
        new T Data { get; }
    }
}
