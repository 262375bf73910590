/*
 * Core request contract. It runs an HttpRequest with a token and two hooks, and none of its
 * parameters has a default.
 */
using System.Threading;
using System.Threading.Tasks;

namespace NormeZo.Net
{
    public interface IRequestor
    {
        Task<IHttpResponse<T>> DoRequest<T>(HttpRequest request, CancellationToken cancellationToken, OnHttpError onHttpError, OnHttpSuccess<T> onHttpSuccess);
    }
}
