using System.Net.Http;
using System.Threading.Tasks;

namespace NormeZo.Net.Impl
{
    /// <summary>
    /// Interface IResponseHandler
    /// </summary>
    public interface IResponseHandler
    {
        /// <summary>
        /// Handles the success of the request.
        /// </summary>
        Task<IHttpResponse<T>> HandleSuccess<T>(HttpResponseMessage response, OnHttpSuccess<T> parser = null);

        /// <summary>
        /// Handles the failure of the request.
        /// </summary>
        Task<IHttpResponse<T>> HandleFailure<T>(HttpResponseMessage response);
    }
}
