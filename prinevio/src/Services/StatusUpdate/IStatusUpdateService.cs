/*
 * Status update service calls: list periods, log in, and save a declaration. A save either sends
 * an end date with an optional office override, or sends declaration events with a
 * forceIncoherence flag. The login call and both save calls send the id, password and postcode.
 */
using prinevio.Sources.Services.StatusUpdate.Commons.Dto;
using prinevio.Sources.Services.StatusUpdate.Dto;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace prinevio.Sources.Services.StatusUpdate
{
    public interface IStatusUpdateService
    {
        Task<StatusUpdatePeriodListDto> GetAllPeriods();
        Task<StatusUpdateLoginDto> LoginForStatusUpdate(string id, string password, string postcode);
        /// <param name="office">
        ///     If non empty, this value will overriden the agency reference instead of using the default agency's one.
        /// </param>
        Task<StatusUpdateSaveResponseDto> StatusUpdateSave(
            string id,
            string password,
            string postcode,
            string serviceCode,
            DateTime endDate,
            string office
        );
        /// <summary>
        /// Unlike StatusUpdateSave, this takes no end date and no office; the declaration data
        /// travels as string key/value pairs.
        /// </summary>
        Task<StatusUpdateSaveEvtResponseDto> StatusUpdateSaveWithEvents(
            string id,
            string password,
            string postcode,
            string serviceCode,
            bool forceIncoherence,
            IDictionary<string, string> declarationEvents
        );
    }
}
