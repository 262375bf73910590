/*
 * Offers device orientation as a service on top of a DeviceOrientationListener. Each reported
 * orientation is cached in CurrentOrientation and raised again through RealOrientationChanged.
 * CurrentOrientation reads Portrait until the first change arrives. Changes arrive only between
 * EnableEvents and DisableEvents, which switch the listener's sensor updates on and off.
 */
using SeldeTo.DocumentScanner.Services;
using SeldeTo.DocumentScanner.Services.Internal;
using System;
using NormeZo.CrossDevice;
using NormeZo.CrossDevice.Core;
using NormeZo.Utils.Droid;

namespace SeldeTo.DocumentScanner.Android.Services.Internal
{
    public class AndroidRealDeviceOrientationService : IDeviceOrientationService, IDisposable
    {
        public DeviceOrientation CurrentOrientation { get; private set; } = DeviceOrientation.Portrait;
        public event EventHandler<RealOrientationChangedEventArgs> RealOrientationChanged = (sender, args) => { };

        private readonly DeviceOrientationListener _orientationListener;
        private bool _disposed;

        public AndroidRealDeviceOrientationService()
        {
            _orientationListener = new DeviceOrientationListener(PlatformUtils.Activity.BaseContext);
            AddListenersOnInit();
        }

        private void AddListenersOnInit()
        {
            _orientationListener.DeviceRealOrientationChanged += HandleOnDeviceOrientationChanged;
        }

        private void HandleOnDeviceOrientationChanged(object sender, RealOrientationChangedEventArgs args)
        {
            // Runs on the thread of the listener callback. The property is updated before the
            // event is raised, so handlers that read CurrentOrientation see the new value.
            CurrentOrientation = args.RealOrientation;
            RealOrientationChanged.Invoke(this, new RealOrientationChangedEventArgs() { RealOrientation = CurrentOrientation });
        }

        protected virtual void Dispose(bool disposing)
        {
            if (!_disposed)
            {
                if (disposing)
                {
                    // Sensor updates are stopped and the handler is detached before disposal, so
                    // no callback reaches a disposed listener.
                    _orientationListener.Disable();
                    _orientationListener.DeviceRealOrientationChanged -= HandleOnDeviceOrientationChanged;
                    _orientationListener.Dispose();
                }

                _disposed = true;
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        public void EnableEvents()
        {
            _orientationListener.Enable();
        }

        public void DisableEvents()
        {
            _orientationListener.Disable();
        }
    }
}
