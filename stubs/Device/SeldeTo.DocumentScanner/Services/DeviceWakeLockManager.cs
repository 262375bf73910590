// Stand-in phone class for SeldeTo.DocumentScanner.Droid's Android DeviceWakeLockManager (Android/Services/DeviceWakeLockManager.cs),
// which DocumentScannerService asks the DependencyService for: the same class, name and namespace. The
// stand-in phone's screen never goes dark by itself, so the lock is only held and released, as on
// Android: Acquire and Release do nothing when the lock is already in that state.
using SeldeTo.DocumentScanner.Services;
using Xamarin.Forms;

[assembly: Dependency(typeof(SeldeTo.DocumentScanner.Android.Services.DeviceWakeLockManager))]

namespace SeldeTo.DocumentScanner.Android.Services
{
	public class DeviceWakeLockManager : IDeviceWakeLockManager
	{
		public bool IsHeld { get; private set; }

		public void Acquire()
		{
			IsHeld = true;
		}

		public void Release()
		{
			IsHeld = false;
		}
	}
}
