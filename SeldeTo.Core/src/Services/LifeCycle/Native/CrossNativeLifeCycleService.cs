/*
 * Re-exposes the platform's lifecycle events through one shared service. The platform
 * implementation is resolved from the Xamarin.Forms DependencyService on first use and cached.
 * Init subscribes to each of its eight events and re-raises it with this service as sender, so
 * nothing is forwarded until Init has run.
 */
using System;
using Xamarin.Forms;

namespace SeldeTo.Core.Services.LifeCycle.Native
{
    public class CrossNativeLifeCycleService: INativeLifeCycleService
    {
        private INativeLifeCycleService _nativeLifeCycleDependency;

        public event EventHandler OnNativeAppCreate;
        public event EventHandler OnNativeAppDestroy;
        public event EventHandler OnNativeAppResume;
        public event EventHandler OnNativeAppPause;
        public event EventHandler OnNativeAppStart;
        public event EventHandler OnNativeAppStop;
        public event EventHandler<ExtraLifeCycleEventArgs> OnExtraAppResume;
        public event EventHandler<ExtraLifeCycleEventArgs> OnExtraAppPause;

        /// <summary>
        /// Each call adds another set of forwarders, so calling Init twice makes every event fire
        /// twice.
        /// </summary>
        public void Init()
        {
            GetNativeLifeCycleService.OnNativeAppCreate += (sender, e) => OnNativeAppCreate?.Invoke(this, e);
            GetNativeLifeCycleService.OnNativeAppDestroy += (sender, e) => OnNativeAppDestroy?.Invoke(this, e);
            GetNativeLifeCycleService.OnNativeAppResume += (sender, e) => OnNativeAppResume?.Invoke(this, e);
            GetNativeLifeCycleService.OnNativeAppPause += (sender, e) => OnNativeAppPause?.Invoke(this, e);
            GetNativeLifeCycleService.OnNativeAppStart += (sender, e) => OnNativeAppStart?.Invoke(this, e);
            GetNativeLifeCycleService.OnNativeAppStop += (sender, e) => OnNativeAppStop?.Invoke(this, e);
            GetNativeLifeCycleService.OnExtraAppResume += (sender, e) => OnExtraAppResume?.Invoke(this, e);
            GetNativeLifeCycleService.OnExtraAppPause += (sender, e) => OnExtraAppPause?.Invoke(this, e);
        }

        /// <summary>
        /// Resolves once and caches; later reads return the same instance.
        /// </summary>
        private INativeLifeCycleService GetNativeLifeCycleService
        {
            get
            {
                if (_nativeLifeCycleDependency == null)
                    _nativeLifeCycleDependency = DependencyService.Get<INativeLifeCycleService>();
                return _nativeLifeCycleDependency;
            }
        }
    }
}
