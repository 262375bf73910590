/*
 * Fetches status update info and saves declaration events, which are sent as string key-value
 * pairs together with a flag for incoherent data.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using prinevio.Sources.Model.StatusUpdate.Data;

namespace prinevio.Sources.Model.StatusUpdate
{
    public interface IStatusUpdateModel
    {
        Task<StatusUpdateInfoDsmData> GetStatusUpdateInfoDsm(bool withUserInteraction);

        Task<StatusUpdateSaveEvtResponseData> SaveStatusUpdate(bool forceIncoherence, Dictionary<string, string> declarationEvents);
    }
}
