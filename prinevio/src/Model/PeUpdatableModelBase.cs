using System.Collections.Generic;
using System.Threading.Tasks;
using SeldeTo.Core.Model;

namespace prinevio.Sources.Model
{
    /// <summary>
    /// Base of the updatable models: holds Status, IsDirty and IsUpdatePending, raising
    /// PropertyChanged on each real change. Subclasses do the work in AsyncUpdate.
    /// </summary>
    public abstract class PeUpdatableModelBase<TStatus> : PeModelBase, IUpdatableModel<TStatus>
    {
        private TStatus _status;
        private bool _isDirty;
        private bool _isUpdatePending;
        private Task _currentUpdate;

        public TStatus Status
        {
            get => _status;
            protected set
            {
                if (!EqualityComparer<TStatus>.Default.Equals(_status, value))
                {
                    _status = value;
                    OnPropertyChanged(UpdatableModelConstants.PROPERTY_NAME_STATUS);
                }
            }
        }

        public bool IsDirty
        {
            get => _isDirty;
            set
            {
                if (_isDirty != value)
                {
                    _isDirty = value;
                    OnPropertyChanged(UpdatableModelConstants.PROPERTY_NAME_DIRTY);
                }
            }
        }

        public bool IsUpdatePending
        {
            get => _isUpdatePending;
            set
            {
                if (_isUpdatePending != value)
                {
                    _isUpdatePending = value;
                    OnPropertyChanged(UpdatableModelConstants.PROPERTY_NAME_IS_UPDATE_PENDING);
                }
            }
        }

        /// <summary>
        /// The status still has its default value (NOT_INITIALIZED) until a first update set it.
        /// </summary>
        protected bool IsStatusInitialized => !EqualityComparer<TStatus>.Default.Equals(Status, default(TStatus));

        internal abstract Task AsyncUpdate();

        public Task Update()
        {
            var update = AsyncUpdate();
            _currentUpdate = update;
            return update;
        }

        /// <summary>
        /// Completes once the model has been loaded at least once: waits for the running update,
        /// or starts the first one.
        /// </summary>
        public Task Ready()
        {
            if (_currentUpdate != null && !_currentUpdate.IsCompleted)
            {
                return _currentUpdate;
            }
            return IsStatusInitialized ? Task.CompletedTask : Update();
        }
    }
}
