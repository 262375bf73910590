/*
 * An IHttpService that also exposes an IRequestor through a read-only property.
 */
namespace NormeZo.Net.Impl
{
    public interface IRequestorBasedHttpService : IHttpService
    {
        IRequestor Requestor { get; }
    }
}
