using System;
using System.Threading;
using System.Threading.Tasks;
using NormeZo.LoggerFacade;

namespace SeldeTo.Core.Utils.DataLoader
{
    /// <summary>
    /// Load data from a <see cref="DataProvider{T}"/>. This avoids concurrent loading and provide a thread-safe way to access to loaded data status.
    /// </summary>
    public class DataLoader<T> : IDataLoader<T>
    {
        #region Define

        /// <summary>
        /// Immutable snapshot of status and data, swapped whole so readers never see a status
        /// paired with data from another state.
        /// </summary>
        private class DataWrapper
        {

            public DataWrapper(DataLoaderStatus status, T data)
            {
                Status = status;
                Data = data;
                // Canceled and Failed count as needing a load, so LoadAsync retries them; Loading
                // and Succeed do not.
                IsLoadNeeded = status == DataLoaderStatus.WaitingForLoading || status == DataLoaderStatus.Canceled || status == DataLoaderStatus.Failed;
            }

            public DataLoaderStatus Status { get; }
            public T Data { get; }
            public bool IsLoadNeeded { get; }
        }
        #endregion

        #region Members

        /// <summary>
        /// The current data wrapper
        /// </summary>
        private DataWrapper _wrapper;

        // Lock on loading methods
        private readonly object _loadingLock = new object();

        // Lock wet/set methods
        private readonly object _dataLock = new object();

        // The data's provider.
        private readonly Func<Task<T>> _provider;

        // Last loading task.
        private Task _loadingTask;

        // The cancellation source for the loading task
        private CancellationTokenSource _loadingCancellationTokenSource;

        /// Whether the object has been diposed.
        private bool _disposed = false;

        private readonly ILogger Logger = Log.ForContext<DataLoader<T>>();
        #endregion


        #region Implement interface



        /// <inheritdoc />
        public T Data => _wrapper.Data;

        /// <inheritdoc />
        public DataLoaderStatus Status => _wrapper.Status;

        #endregion

        /// <summary>
        /// Reads the field without the lock; a reference read is atomic, so it sees an old or a new
        /// snapshot, never a mix.
        /// </summary>
        protected bool IsLoadNeeded => _wrapper.IsLoadNeeded;


        private DataWrapper Wrapper
        {
            get { lock (_dataLock) return _wrapper; }
            set { lock (_dataLock) _wrapper = value; }
        }

        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="provider">Provider to load data</param>
        public DataLoader(Func<Task<T>> provider)
        {
            _provider = provider;
            Wrapper = new DataWrapper(DataLoaderStatus.WaitingForLoading, default);
        }


        #endregion


        #region Load methods

        /// <inheritdoc />
        public virtual Task LoadAsync()
        {
            // Unlocked fast path; while a load runs this returns that same task, so concurrent
            // callers share one load.
            if (!IsLoadNeeded)
                return _loadingTask ?? Task.FromResult<object>(null);

            lock (_loadingLock)
            {
                // Checked again under the lock so two callers that both passed the first check
                // start only one load.
                if (!IsLoadNeeded)
                    return _loadingTask ?? Task.FromResult<object>(null);

                // Set before the task starts so callers arriving meanwhile see Loading and join
                // the existing task.
                SetLoading();

                _loadingCancellationTokenSource = new CancellationTokenSource();
                _loadingTask = LoadAsync(_loadingCancellationTokenSource.Token);
            }

            return _loadingTask;
        }

        private async Task LoadAsync(CancellationToken cancellationToken)
        {
            if (cancellationToken.IsCancellationRequested) return;

            try
            {
                var data = await _provider();
                // After Invalidate the token is cancelled, so a late result is dropped and never
                // overwrites the WaitingForLoading state.
                if (cancellationToken.IsCancellationRequested) return;

                SetData(data);
            }
            catch (TaskCanceledException)
            {
                // A cancellation from our own token leaves the status Invalidate set; any other
                // cancellation is recorded as Canceled so it can be retried.
                if (cancellationToken.IsCancellationRequested) return;

                SetCanceled();
            }
            catch (Exception ex)
            {
                Logger.Error("Can't load data: {0}", ex.Message, ex);
                // The error is logged even for an invalidated load; only the status update is
                // skipped.
                if (cancellationToken.IsCancellationRequested) return;

                SetFailed();
            }
        }

        /// <inheritdoc />
        public void Invalidate()
        {
            // Cancel first, then reset, so the old load sees the cancelled token and cannot write
            // its result over the reset.
            InvalidateLoadingTask();
            SetWaitingForLoading();
        }

        private void InvalidateLoadingTask()
        {
            // Unlocked early exit when no load was ever started.
            if (_loadingCancellationTokenSource == null)
            {
                return;
            }

            lock (_loadingLock)
            {
                _loadingCancellationTokenSource?.Cancel();
            }
        }

        #endregion



        #region IDisposable implementation

        /// <inheritdoc />
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Releases the unmanaged resources used by this instance and optionally
        /// releases the managed resources.
        /// </summary>
        /// <param name="disposing">true to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
        protected virtual void Dispose(bool disposing)
        {
            if (!_disposed)
            {
                if (disposing && _loadingCancellationTokenSource != null)
                {
                    _loadingCancellationTokenSource.Cancel();
                    _loadingCancellationTokenSource.Dispose();
                    _loadingCancellationTokenSource = null;
                }

                _disposed = true;
            }
        }

        #endregion

        #region Protected methods


        /// <summary>
        /// Reset status to WAITING_FOR_LOADING
        /// </summary>
        protected void SetWaitingForLoading()
        {
            Wrapper = new DataWrapper(DataLoaderStatus.WaitingForLoading, default);
        }

        /// <summary>
        /// Set status to LOADING
        /// </summary>
        protected void SetLoading()
        {
            Wrapper = new DataWrapper(DataLoaderStatus.Loading, default);
        }

        /// <summary>
        /// Set status to SUCCEED
        /// </summary>
        protected void SetData(T data)
        {
            Wrapper = new DataWrapper(DataLoaderStatus.Succeed, data);
        }

        /// <summary>
        /// Set status to CANCELED
        /// </summary>
        protected void SetCanceled()
        {
            Wrapper = new DataWrapper(DataLoaderStatus.Canceled, default);
        }

        /// <summary>
        /// Set status to FAILED
        /// </summary>
        protected void SetFailed()
        {
            Wrapper = new DataWrapper(DataLoaderStatus.Failed, default);
        }



        #endregion
    }
}
