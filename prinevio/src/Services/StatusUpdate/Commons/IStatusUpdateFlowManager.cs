/*
 * Starts the status update flow, returning a boolean, or begins editing.
 */
using System.Threading.Tasks;

namespace prinevio.Sources.Services.StatusUpdate.Commons
{
    public interface IStatusUpdateFlowManager
    {
        Task<bool> StartStatusUpdateFlow();
        Task BeginEdit();
    }
}
