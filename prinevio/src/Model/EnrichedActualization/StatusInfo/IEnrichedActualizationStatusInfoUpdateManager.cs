/*
 * Refresh control for status info: synchronous Activate and Deactivate switches and an awaitable
 * TryRefresh.
 */
using System.Threading.Tasks;

namespace prinevio.Sources.Model.EnrichedActualization.StatusInfo
{
    public interface IEnrichedActualizationStatusInfoUpdateManager
    {
        void Activate();
        void Deactivate();

        Task TryRefresh();
    }
}
