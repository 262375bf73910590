// Stand-in for the phone's hardware behind the stand-ins of the app's libraries: the camera the
// document scanner's CameraLiveViewRenderer (stubs/Device/SeldeTo.DocumentScanner) takes pictures
// with - a dialog asking for the path of an image file - and the position the location services give
// (NormeZo.Geolocation's GeolocatorUtilsPlatformService: the place the command line names, else off).
// As Android makes a renderer for each CameraLiveView it shows, the phone makes one for a camera view
// on its screen and takes it back once the view has left the screen.
using System.Collections.Generic;
using System.Linq;
using NormeZo.Geolocation.Utils;
using SeldeTo.DocumentScanner.Android.Components;
using SeldeTo.DocumentScanner.Components;
using Xamarin.Forms;

namespace StandIn.Phone
{
	static partial class Hardware
	{
		static partial void InstallApp(StandInPhone phone)
		{
			CameraLiveViewRenderer.Camera = () => AskFile(phone, "camera", "Take a picture of the document");
			GeolocatorUtilsPlatformService.PhoneLocation = Location is var (latitude, longitude)
				? new Xamarin.Essentials.Location(latitude, longitude)
				: null;
		}

		static partial void UninstallApp()
		{
			CameraLiveViewRenderer.Camera = null;
			GeolocatorUtilsPlatformService.PhoneLocation = null;
		}
	}

	public sealed partial class StandInPhone
	{
		readonly Dictionary<CameraLiveView, CameraLiveViewRenderer> _cameras = new Dictionary<CameraLiveView, CameraLiveViewRenderer>();
		readonly HashSet<CameraLiveView> _camerasShown = new HashSet<CameraLiveView>();

		partial void Attaching(Element element)
		{
			if (!(element is CameraLiveView camera))
				return;
			_camerasShown.Add(camera);
			if (!_cameras.ContainsKey(camera))
			{
				var renderer = new CameraLiveViewRenderer();
				_cameras.Add(camera, renderer);
				renderer.SetElement(camera);
			}
		}

		partial void Shown()
		{
			foreach (var camera in _cameras.Keys.Where(c => !_camerasShown.Contains(c)).ToList())
			{
				_cameras[camera].SetElement(null);
				_cameras.Remove(camera);
			}
			_camerasShown.Clear();
		}
	}
}
