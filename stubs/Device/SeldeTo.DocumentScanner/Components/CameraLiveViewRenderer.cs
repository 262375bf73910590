// Stand-in phone class for SeldeTo.DocumentScanner.Droid's Android CameraLiveViewRenderer (Android/Components/CameraLiveViewRenderer.cs):
// the same class, name and namespace. As Android makes one for each CameraLiveView it shows, the
// stand-in phone makes one for a CameraLiveView it puts on screen and gives it the view (SetElement),
// and takes the view back with SetElement(null) when it leaves the screen. Its camera is Camera, which
// the phone sets: it lets the person at the phone name an image file and answers its path (null when
// they name none); with no Camera set the phone has no camera, and starting it reports
// CameraUnavailableException to the view, as Android does when the camera can't be opened. A picture
// is taken when the user asks for one (manual capture) and, in automatic capture, as soon as the
// camera shows a document, i.e. once the person names a file; like the phone's camera it is saved
// under the view's FileName in the app's files folder.
using System;
using System.ComponentModel;
using System.IO;
using System.Threading.Tasks;
using SeldeTo.DocumentScanner.Components;
using SeldeTo.DocumentScanner.Services;
using Xamarin.Forms;

namespace SeldeTo.DocumentScanner.Android.Components
{
	public class CameraLiveViewRenderer
	{
		/// <summary>
		/// Set by the stand-in phone.
		/// </summary>
		public static Func<Task<string>> Camera { get; set; }

		public CameraLiveView Element { get; private set; }

		public void SetElement(VisualElement element)
		{
			if (Element != null)
			{
				Element.PictureRequested -= HandleOnPictureRequested;
				Element.PropertyChanged -= HandleOnElementPropertyChanged;
			}

			Element = element as CameraLiveView;

			if (Element != null)
			{
				Element.PictureRequested += HandleOnPictureRequested;
				Element.PropertyChanged += HandleOnElementPropertyChanged;

				if (Camera == null)
				{
					Element.NotifyCameraError(new CameraUnavailableException("The phone has no camera."));
					return;
				}

				UpdateCaptureMode();
			}
		}

		private void HandleOnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			if (e.PropertyName.Equals(CameraLiveView.CaptureModeProperty.PropertyName))
			{
				UpdateCaptureMode();
			}
		}

		/// <summary>
		/// In automatic capture the camera searches for a document and takes it once shown; in
		/// manual capture it waits for the user's request.
		/// </summary>
		private async void UpdateCaptureMode()
		{
			if (Element.CaptureMode == CameraCaptureMode.Auto)
			{
				Element.CaptureState = CameraCaptureState.Searching;
				await TakePicture();
			}
			else
			{
				Element.CaptureState = CameraCaptureState.None;
			}
		}

		private async void HandleOnPictureRequested(object sender, EventArgs args)
		{
			await TakePicture();
		}

		private async Task TakePicture()
		{
			var element = Element;
			var source = Camera != null ? await Camera() : null;
			if (source == null || element == null || element != Element)
				return;

			if (element.CaptureMode == CameraCaptureMode.Auto)
				element.CaptureState = CameraCaptureState.Capturing;

			string filePath = Path.Combine(StandIns.DataFolder.Path, element.FileName);
			File.Copy(source, filePath, true);

			element.OnPictureTaken(filePath);
		}
	}
}
