/*
 * Valteren variant of the status-update model. It passes no credentials, so it neither reads the
 * session nor returns null for a wrong user type. It forwards both calls to the service and
 * converts the resulting DTOs. On save it sends the same done message as the Brasabex model.
 */
using GalaSoft.MvvmLight.Messaging;
using prinevio.Sources.Messaging;
using prinevio.Sources.Model.StatusUpdate.Data;
using prinevio.Sources.Services.StatusUpdate.Valteren;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace prinevio.Sources.Model.StatusUpdate
{
    public class ValterenStatusUpdateModel : IValterenStatusUpdateModel
    {
        private readonly IValterenStatusUpdateService _statusUpdateService;
        private readonly IMessenger _messenger;

        public ValterenStatusUpdateModel(IValterenStatusUpdateService statusUpdateService, IMessenger messenger)
        {
            _statusUpdateService = statusUpdateService;
            _messenger = messenger;
        }
        public async Task<StatusUpdateInfoDsmData> GetStatusUpdateInfoDsm(bool withUserInteraction)
        {
            var result = await _statusUpdateService.GetStatusUpdateInfoDsm(withUserInteraction);
            return StatusUpdateInfoDsmData.FromDto(result);
        }

        public async Task<StatusUpdateSaveEvtResponseData> SaveStatusUpdate(bool forceIncoherence, Dictionary<string, string> declarationEvents)
        {
            var result = await _statusUpdateService.SaveStatusUpdate(forceIncoherence, declarationEvents);
            var response = StatusUpdateSaveEvtResponseData.FromDto(result);

            // Sent on every save that returns normally, whatever the response status.
            // StatusUpdateStatusInfoUpdateManager applies only OK responses.
            _messenger.Send(new StatusUpdateDoneUpdateStatusMessage(response));

            return response;
        }
    }
}
