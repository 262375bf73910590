// Stand-in for Xam.Plugin.Media: CrossMedia.Current, the stand-in phone's camera and photo gallery.
// The phone may say it has no camera (HasCamera) and sets Gallery, which lets the user pick a photo
// file on the phone's screen and answers its path (null when the user cancels); with no gallery set,
// picking answers no photo.
using System;
using System.IO;
using System.Threading.Tasks;
using Plugin.Media.Abstractions;

namespace Plugin.Media
{
	public static class CrossMedia
	{
		public static IMedia Current { get; } = new MediaImplementation();
	}

	public class MediaImplementation : IMedia
	{
		// Set by the stand-in phone.
		public static bool HasCamera { get; set; } = true;

		// Set by the stand-in phone.
		public static Func<Task<string>> Gallery { get; set; }

		public Task<bool> Initialize() => Task.FromResult(true);

		public bool IsCameraAvailable => HasCamera;

		public bool IsTakePhotoSupported => HasCamera;

		public async Task<MediaFile> PickPhotoAsync()
		{
			var gallery = Gallery;
			var path = gallery != null ? await gallery() : null;
			return path != null ? new MediaFile(path, () => File.OpenRead(path)) : null;
		}
	}
}
