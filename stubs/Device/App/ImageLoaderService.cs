// Stand-in phone class for the platform image loader that NormeZo.Commons' ImageLoaderService
// reaches through Forms' DependencyService (its Android class is not in the repo). The app asks
// nothing of it: no member of IImageLoaderService is called.
using NormeZo.Commons.Services;

namespace StandIn.Phone
{
	public class ImageLoaderServiceAndroid : IImageLoaderService
	{
	}
}
