using System.Threading;
using System.Threading.Tasks;

namespace NormeZo.Net
{    
    /// <summary>
    /// Interface IRequestor
    /// </summary>
    public interface IRequestor
    {
        /// <summary>
        /// Do the http request
        /// </summary>
        /// <param name="request">request instance <see cref="HttpRequest"/></param>
        /// <param name="cancellationToken">request cancellation token</param>
        /// <param name="onHttpError">delegate <see cref="OnHttpError"/></param>
        /// <param name="parser">delegate <see cref="OnHttpSuccess{T}"/></param>
        /// <returns>Task of the response</returns>
        Task<IHttpResponse<T>> DoRequest<T>(
            HttpRequest request, 
            CancellationToken cancellationToken,
            OnHttpError onHttpError,
            OnHttpSuccess<T> parser);
    }
}
