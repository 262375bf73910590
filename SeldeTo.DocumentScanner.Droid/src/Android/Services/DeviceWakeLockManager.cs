/*
 * Keeps the device awake while held, using one full wake lock created from the current activity's
 * application context. The IsHeld checks make repeated Acquire or Release calls do nothing.
 * Android wake locks count references by default, but here one Release undoes any number of
 * Acquire calls.
 */
using SeldeTo.DocumentScanner.Services;
using Android.Content;
using Android.OS;
using Plugin.CurrentActivity;

namespace SeldeTo.DocumentScanner.Android.Services
{
    public class DeviceWakeLockManager : IDeviceWakeLockManager
    {
        private readonly PowerManager.WakeLock _wakeLock;

        public DeviceWakeLockManager()
        {
            var context = CrossCurrentActivity.Current.Activity.ApplicationContext;            
            var powerManager = (PowerManager)context.GetSystemService(Context.PowerService);
            _wakeLock = powerManager.NewWakeLock(WakeLockFlags.Full, "SeldeTo.DocumentScanner.Android");
        }

        public void Acquire()
        {
            if (!_wakeLock.IsHeld)
            {
                _wakeLock.Acquire();
            }
        }
        
        public void Release()
        {
            if (_wakeLock.IsHeld)
            {
                _wakeLock.Release();
            }
        }
    }
}
