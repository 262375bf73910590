/*
 * Updatable model holding allocation request data, a flag about document upload checks, and an
 * awaitable call that sets the consent origin.
 */
using System.Threading.Tasks;
using SeldeTo.Core.Model;

namespace prinevio.Sources.Model.AllocationRequest
{
    public interface IAllocationRequest : IUpdatableModel<ModelStatus>
    {
        AllocationRequestData Data { get; }
        bool NeedCheckIfNeedDocumentUploadable { get; }
        Task SetConsentOrigin();
    }
}
