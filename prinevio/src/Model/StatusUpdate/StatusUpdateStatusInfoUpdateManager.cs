/*
 * Keeps the session user's status information in step with saved status updates. After Activate,
 * every StatusUpdateDoneUpdateStatusMessage sent by the status-update models is checked and
 * applied to the current user. Deactivate removes the registration. Dispose follows the standard
 * dispose pattern and unregisters through Deactivate, at most once.
 */
using System;
using GalaSoft.MvvmLight.Messaging;
using prinevio.Sources.Messaging;
using prinevio.Sources.Model.Session;

namespace prinevio.Sources.Model.StatusUpdate
{
    public class StatusUpdateStatusInfoUpdateManager : IStatusUpdateStatusInfoUpdateManager
    {
        private readonly ISessionManager _sessionManager;
        private readonly IMessenger _messenger;
        /// <summary>
        /// Set after the first Dispose, so later calls do nothing.
        /// </summary>
        private bool _disposed;
        
        public StatusUpdateStatusInfoUpdateManager(ISessionManager sessionManager, IMessenger messenger) 
        {
            _sessionManager = sessionManager;
            _messenger = messenger;
        }

        public void Activate()
        {
            // Registers with this instance as recipient. Deactivate uses the same recipient to
            // unregister.
            _messenger.Register<StatusUpdateDoneUpdateStatusMessage>(
                this,
                OnStatusUpdateDoneUpdateStatus
            );
        }

        public void Deactivate()
        {
            _messenger.Unregister<StatusUpdateDoneUpdateStatusMessage>(this);
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (!_disposed)
            {
                // Only the explicit Dispose path unregisters from the messenger.
                if (disposing)
                { 
                    Deactivate();
                }

                _disposed = true;
            }
        }

        private void OnStatusUpdateDoneUpdateStatus(StatusUpdateDoneUpdateStatusMessage message)
        {
            // Ignored when no user is logged in or the save status is not OK.
            if (_sessionManager.CurrentUser != null && message.Response.Status == Data.StatusUpdateSaveState.OK)
            {
                if (message.Response.StatusUpdateState != User.Enum.StatusUpdateState.UNKNOW)
                {
                    _sessionManager.CurrentUser.UpdateStatusInfo(
                        message.Response.MaxStatusChangeDate,
                        message.Response.StatusUpdateState,
                        message.Response.StatusUpdateDate
                    );
                }
                else
                {
                    // When the state is UNKNOW, this uses the overload that takes only the max
                    // status change date. The unknown state and its date are not passed to the
                    // user.
                    _sessionManager.CurrentUser.UpdateStatusInfo(
                        message.Response.MaxStatusChangeDate
                    );
                }
            }
        }
    }
}
