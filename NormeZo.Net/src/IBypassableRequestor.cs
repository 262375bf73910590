/*
 * Requestor with a bypass switch and a settable predicate taking the requestor and a request and
 * returning a bool.
 */
using System.Net.Http;
using System.Net.Http.Headers;

namespace NormeZo.Net
{
    public delegate bool BypassRequestorPredicate(IBypassableRequestor requestor, HttpRequest request);
    public interface IBypassableRequestor : IRequestor
    {
        bool BypassEnabled { get; set; }
        BypassRequestorPredicate BypassPredicate { get; set; }
    }
}
