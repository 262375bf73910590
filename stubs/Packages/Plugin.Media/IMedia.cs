// Stand-in for Xam.Plugin.Media: the media interface the app registers in its container.
using System.Threading.Tasks;

namespace Plugin.Media.Abstractions
{
	public interface IMedia
	{
		Task<bool> Initialize();

		bool IsCameraAvailable { get; }

		bool IsTakePhotoSupported { get; }

		Task<MediaFile> PickPhotoAsync();
	}
}
