/*
 * Requestor holding a settable next requestor, so requestors can be chained.
 */
using System.Net.Http;
using System.Net.Http.Headers;

namespace NormeZo.Net
{
    public interface IChainableRequestor : IRequestor
    {
        IRequestor NextRequestor { get; set; }
    }
}
