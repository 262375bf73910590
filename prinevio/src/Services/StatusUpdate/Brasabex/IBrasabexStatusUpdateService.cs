/*
 * Declares the asynchronous status update calls made with Brasabex credentials.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using prinevio.Sources.Services.StatusUpdate.Commons.Dto;
using prinevio.Sources.Services.StatusUpdate.Brasabex.Dto;

namespace prinevio.Sources.Services.StatusUpdate.Brasabex
{
    /// <summary>
    /// Status update calls that use the Brasabex login; each call passes the credentials again.
    /// </summary>
    public interface IBrasabexStatusUpdateService
    {
        /// <summary>
        /// The only call here that takes no credentials; it returns the list of status update
        /// periods.
        /// </summary>
        Task<BrasabexStatusUpdatePeriodListDto> GetAllPeriods();

        /// <summary>
        /// The same id, password and postcode triple is passed again to SaveStatusUpdate and
        /// GetStatusUpdateInfoDsm.
        /// </summary>
        Task<BrasabexStatusUpdateLoginDto> LoginForStatusUpdate(string id, string password, string postcode);

        /// <summary>
        /// declarationEvents carries the events as string key-value pairs, and forceIncoherence is
        /// passed along as a plain flag.
        /// </summary>
        Task<StatusUpdateSaveEvtResponseDto> SaveStatusUpdate(
            string id,
            string password,
            string postcode,
            string serviceCode,
            bool forceIncoherence,
            IDictionary<string, string> declarationEvents);

        /// <summary>
        /// withUserInteraction is true when callers omit it.
        /// </summary>
        Task<StatusUpdateInfoDsmDto> GetStatusUpdateInfoDsm(
            string id,
            string password,
            string postcode,
            string serviceCode,
            bool withUserInteraction = true);
    }
}
