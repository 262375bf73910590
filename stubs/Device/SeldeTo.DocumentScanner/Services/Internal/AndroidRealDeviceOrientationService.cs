// Stand-in phone class for SeldeTo.DocumentScanner.Droid's Android AndroidRealDeviceOrientationService
// (Android/Services/Internal/AndroidRealDeviceOrientationService.cs), which CameraScannerPage asks the
// DependencyService for: the same class, name and namespace. The stand-in phone has no motion sensor
// and is held upright, so its real orientation stays portrait and no change is ever reported.
using System;
using NormeZo.CrossDevice.Core;
using SeldeTo.DocumentScanner.Services;
using SeldeTo.DocumentScanner.Services.Internal;
using Xamarin.Forms;

[assembly: Dependency(typeof(SeldeTo.DocumentScanner.Android.Services.Internal.AndroidRealDeviceOrientationService))]

namespace SeldeTo.DocumentScanner.Android.Services.Internal
{
	public class AndroidRealDeviceOrientationService : IDeviceOrientationService
	{
		public DeviceOrientation CurrentOrientation { get; private set; } = DeviceOrientation.Portrait;

		public event EventHandler<RealOrientationChangedEventArgs> RealOrientationChanged = (sender, args) => { };

		public void EnableEvents()
		{
		}

		public void DisableEvents()
		{
		}
	}
}
