/*
 * Turns a raw HttpResponseMessage into an IHttpResponse. The success path takes an optional parser
 * that defaults to null.
 */
using System.Net.Http;
using System.Threading.Tasks;
using NormeZo.Net.Exceptions;

namespace NormeZo.Net.Impl
{
    public interface IResponseHandler
    {
        Task<IHttpResponse<T>> HandleSuccess<T>(HttpResponseMessage response, OnHttpSuccess<T> parser = null);

        Task<IHttpResponse<T>> HandleFailure<T>(HttpResponseMessage response);
    }
}
