/*
 * Defers a status-info refresh until it is asked for. While the manager is active, each
 * declaration-updated message only sets a flag. TryRefresh then runs the model's update once if
 * the flag is set. Activate registers the message handler, and Deactivate or Dispose unregisters
 * it.
 */
using prinevio.Sources.Messaging;
using SeldeTo.Core.Model;
using System;
using System.Threading.Tasks;
using NormeZo.LoggerFacade;

namespace prinevio.Sources.Model.EnrichedActualization.StatusInfo
{
    public class EnrichedActualizationStatusInfoUpdateManager : IEnrichedActualizationStatusInfoUpdateManager
    {
        private bool _disposed = false;
        /// <summary>
        /// Set by the message handler and cleared only after an update completes.
        /// </summary>
        private bool _needRefresh = false;

        private readonly IEnrichedActualizationStatusInfoUpdateModel _statusInfoUpdateModel;
        private readonly GalaSoft.MvvmLight.Messaging.IMessenger _messenger;

        public EnrichedActualizationStatusInfoUpdateManager(
            IEnrichedActualizationStatusInfoUpdateModel statusInfoUpdateModel,
            GalaSoft.MvvmLight.Messaging.IMessenger messenger)
        {
            _statusInfoUpdateModel = statusInfoUpdateModel;
            _messenger = messenger;
        }

        public void Activate()
        {
            _messenger.Register<DacDeclarationUpdatedMessage>(this, OnDacDeclarationUpdated);
        }
        public void Deactivate()
        {
            _messenger.Unregister<DacDeclarationUpdatedMessage>(this);
        }

        public async Task TryRefresh()
        {
            // With no message since the last refresh, this returns without touching the model.
            if (_needRefresh)
            {
                await _statusInfoUpdateModel.Update();
                // Cleared after the await, so if the update throws, the flag stays set and the
                // next call tries again.
                _needRefresh = false;
            }
        }

        #region disposable

        public void Dispose()
        {
            Dispose(true);
            System.GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            // The guard makes repeated Dispose calls unregister only once.
            if (!_disposed)
            {
                if (disposing)
                {
                    Deactivate();
                }

                _disposed = true;
            }
        }

        #endregion disposable

        #region private methods

        private void OnDacDeclarationUpdated(DacDeclarationUpdatedMessage message)
        {
            _needRefresh = true;
        }

        #endregion private methods
    }
}
