using System.Collections.Generic;
using System.Threading.Tasks;
using prinevio.Sources.Services.StatusUpdate.Commons.Dto;

namespace prinevio.Sources.Services.StatusUpdate.Valteren
{
    /// <summary>
    /// Status update calls that use the VALTEREN session, so no credentials are passed.
    /// </summary>
    public interface IValterenStatusUpdateService
    {
        /// <summary>
        /// Set forceIncoherence to true to resubmit after an ERR_DATA_INCOHERENCE response.
        /// </summary>
        Task<StatusUpdateSaveEvtResponseDto> SaveStatusUpdate(
            bool forceIncoherence,
            IDictionary<string, string> declarationEvents);

        Task<StatusUpdateInfoDsmDto> GetStatusUpdateInfoDsm(bool withUserInteraction = true);
    }
}
