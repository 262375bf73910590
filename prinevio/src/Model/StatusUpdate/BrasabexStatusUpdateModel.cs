/*
 * Connects the Brasabex status-update service to the app model. Each method reads the session's
 * current user and passes that user's credentials and service code to the service. It then
 * converts the returned DTO into model data. A successful save also broadcasts the converted
 * response through the messenger, where StatusUpdateStatusInfoUpdateManager can apply it to the
 * user.
 */
using GalaSoft.MvvmLight.Messaging;
using prinevio.Sources.Messaging;
using prinevio.Sources.Model.Session;
using prinevio.Sources.Model.StatusUpdate.Data;
using prinevio.Sources.Model.User;
using prinevio.Sources.Services.StatusUpdate.Brasabex;
using System.Collections.Generic;
using System.Threading.Tasks;
using NormeZo.LoggerFacade;

namespace prinevio.Sources.Model.StatusUpdate
{
    /// <summary>
    /// Service calls need the Brasabex user's credentials and service code, so every call first
    /// checks the session user's type.
    /// </summary>
    public class BrasabexStatusUpdateModel : IBrasabexStatusUpdateModel
    {
        /// <summary>
        /// Static, so all instances of this model share one logger.
        /// </summary>
        private static readonly ILogger Logger = Log.ForContext<BrasabexStatusUpdateModel>();

        private readonly IBrasabexStatusUpdateService _statusUpdateService;
        private readonly ISessionManager _sessionManager;
        private readonly IMessenger _messenger;

        public BrasabexStatusUpdateModel(IBrasabexStatusUpdateService statusUpdateService, ISessionManager sessionManager, IMessenger messenger)
        {
            _statusUpdateService = statusUpdateService;
            _sessionManager = sessionManager;
            _messenger= messenger;
        }
        /// <summary>
        /// Returns null, after logging an error, when there is no current user or the user is not
        /// an IBrasabexUser. Callers must handle null as well as a converted result.
        /// withUserInteraction is passed to the service unchanged.
        /// </summary>
        public async Task<StatusUpdateInfoDsmData> GetStatusUpdateInfoDsm(bool withUserInteraction)
        {
            if (_sessionManager.CurrentUser is IBrasabexUser user)
            {
                var result = await _statusUpdateService.GetStatusUpdateInfoDsm(user.Credentials.UserId, user.Credentials.Password, user.Credentials.PostCode, user.ServiceCode, withUserInteraction);
                return StatusUpdateInfoDsmData.FromDto(result);
            }
            Logger.Error("GetStatusUpdateInfoDsm: Invalid user type for brasabex service");
            return null;
        }

        /// <summary>
        /// On the wrong user type this returns null and sends no message, so listeners only hear
        /// about saves that reached the service.
        /// </summary>
        public async Task<StatusUpdateSaveEvtResponseData> SaveStatusUpdate(bool forceIncoherence, Dictionary<string, string> declarationEvents)
        {
            if (_sessionManager.CurrentUser is IBrasabexUser user)
            {
                var result = await _statusUpdateService.SaveStatusUpdate(user.Credentials.UserId, user.Credentials.Password, user.Credentials.PostCode, user.ServiceCode, forceIncoherence, declarationEvents);
                var response = StatusUpdateSaveEvtResponseData.FromDto(result);

                // MvvmLight's messenger runs registered handlers during Send. Handlers therefore
                // see this same response object before the caller gets it back.
                _messenger.Send(new StatusUpdateDoneUpdateStatusMessage(response));

                return response;
            }
            Logger.Error("SaveStatusUpdate: Invalid user type for brasabex service");
            return null;
        }
    }
}
