/*
 * Base for objects that react when one of four fixed models becomes dirty. The constructor
 * subscribes to the PropertyChanged event of each model. Every notification is filtered down to
 * the "IsDirty" property while the sender reports IsDirty as true. Matching notifications are
 * passed to the abstract HandleModelDirty. Disposing removes the four subscriptions, and a second
 * Dispose does nothing.
 */
using System;
using System.ComponentModel;
using System.Threading.Tasks;
using SeldeTo.Core.Model;
using prinevio.Sources.Model;
using prinevio.Sources.Model.Agency.Model;
using prinevio.Sources.Model.AllocationRequest;
using prinevio.Sources.Model.Compensation;
using prinevio.Sources.Model.StatusUpdate;

namespace prinevio.Sources.Services.Manager.Updater
{
    public abstract class AbstractUpdatableModelListener : IUpdatableModelListener, IDisposable
    {
        private readonly object _registerLock = new object();

        private readonly IStatusUpdatePeriod _statusUpdatePeriod;
        private readonly IAgencyModel _agencyModel;
        private readonly IAllocationRequest _allocationRequest;
        private readonly ICompensation _compensation;
        
        /// <summary>
        /// Guards against subscribing twice, which would make each dirty notification call the
        /// handler twice.
        /// </summary>
        private bool _isRegistered;
        private bool _disposed;

        protected AbstractUpdatableModelListener(IStatusUpdatePeriod statusUpdatePeriod, IAgencyModel agencyModel, IAllocationRequest allocationRequest, ICompensation compensation) {
            _statusUpdatePeriod = statusUpdatePeriod;
            _agencyModel = agencyModel;
            _allocationRequest = allocationRequest;
            _compensation = compensation;
            // Runs from the base constructor, before a derived constructor body has run. A
            // notification arriving this early reaches the derived HandleModelDirty while derived
            // fields are still at their defaults.
            Register();
        }
        public void Dispose() {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        /// <summary>
        /// Unsubscribes only on an explicit Dispose (disposing true). The _disposed flag is set
        /// either way, so later calls skip the unsubscribe.
        /// </summary>
        protected virtual void Dispose(bool disposing) {
            if (!_disposed) {
                if (disposing) {
                    Unregister();
                }
                _disposed = true;
            }
        }

        private void Register() {
            // This flag is read outside the lock. The lock only serialises the four subscription
            // changes together with the flag update.
            if (_isRegistered) {
                return;
            }
            lock (_registerLock) {
                _statusUpdatePeriod.PropertyChanged += HandlePropertyChanged;
                _allocationRequest.PropertyChanged  += HandlePropertyChanged;
                _compensation.PropertyChanged       += HandlePropertyChanged;
                _agencyModel.PropertyChanged        += HandlePropertyChanged;
                _isRegistered = true;
            }
        }
        private void Unregister() {
            if (!_isRegistered) {
                return;
            }
            lock (_registerLock) {
                _statusUpdatePeriod.PropertyChanged -= HandlePropertyChanged;
                _allocationRequest.PropertyChanged  -= HandlePropertyChanged;
                _compensation.PropertyChanged       -= HandlePropertyChanged;
                _agencyModel.PropertyChanged        -= HandlePropertyChanged;
                _isRegistered = false;
            }
        }
        
        /// <summary>
        /// Reacts only to the "IsDirty" property name and ignores all other property changes.
        /// </summary>
        private void HandlePropertyChanged(object sender, PropertyChangedEventArgs e) {
            if (e.PropertyName != "IsDirty") {
                return;
            }
            
            // A model whose IsDirty went back to false, or a sender that is not an updatable
            // model, is ignored.
            if (sender is IUpdatableModel<ModelStatus> model && model.IsDirty) {
                // The returned task is discarded, so the event handler does not wait for the
                // update to finish.
                HandleModelDirty(model);
            }
        }

        public abstract Task HandleModelDirty(IUpdatableModel<ModelStatus> model);
    }
}
