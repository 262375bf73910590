/*
 * Turns an animation on and off by tracking page appearance and app sleep and resume, and calls a
 * refresh action whenever IsAnimationEnabled actually changes. The constructor subscribes to the
 * lifecycle events, and Dispose removes those handlers. Initialize must supply the action before
 * the flag first changes, because the setter invokes it without a null check.
 */
using System;
using NormeZo.Commons.Components.Lottie;
using NormeZo.Application.LifeCycle;
using GalaSoft.MvvmLight;

namespace prinevio.Sources.Pages.Component
{
    public class LottieViewModel : ViewModelBase, IDisposable
    {
        private bool _isAnimationEnabled;
        private readonly IBareApplicationLifeCycle _appLifeCycle;
        /// <summary>
        /// Set only by Initialize and called on every change of IsAnimationEnabled.
        /// </summary>
        private Action UpdateAnimationAction { get; set; }

        private bool _disposed;

        public LottieViewModel(IBareApplicationLifeCycle appLifeCycle)
        {
            _appLifeCycle = appLifeCycle;

            _appLifeCycle.OnAppResume += HandleOnAppResume;
            _appLifeCycle.OnAppSleep += HandleOnAppSleep;
        }

        public void OnAppearing()
        {
            IsAnimationEnabled = true;
        }

        public void OnDisappearing()
        {
            IsAnimationEnabled = false;
        }

        /// <summary>
        /// Sleep and resume mirror disappearing and appearing, so a backgrounded app stops the
        /// animation.
        /// </summary>
        void HandleOnAppSleep(long time)
        {
            IsAnimationEnabled = false;
        }

        void HandleOnAppResume(long sleepTime, EventArgs evt)
        {
            IsAnimationEnabled = true;
        }

        // Implementation inspired by : https://docs.microsoft.com/fr-fr/dotnet/standard/garbage-collection/implementing-dispose
        #region IDisposable implementation

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// After the first call sets _disposed, later calls do nothing; only a call with disposing
        /// true removes the lifecycle handlers.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!_disposed)
            {
                if (disposing)
                {
                    // Dispose managed state (managed objects)
                    _appLifeCycle.OnAppResume -= HandleOnAppResume;
                    _appLifeCycle.OnAppSleep -= HandleOnAppSleep;
                }
                _disposed = true;
            }
        }

        #endregion IDisposable implementation

        public void Initialize(Action refreshAnimationAction)
        {
            UpdateAnimationAction = refreshAnimationAction;
        }

        public bool IsAnimationEnabled
        {
            get => _isAnimationEnabled;
            set
            {
                if (_isAnimationEnabled != value)
                {
                    _isAnimationEnabled = value;
                    // The action runs after the field is updated and before PropertyChanged is
                    // raised, so it sees the new value; assigning the same value triggers neither.
                    UpdateAnimationAction.Invoke();
                    RaisePropertyChanged(() => IsAnimationEnabled);
                }
            }
        }
    }
}
