// Stand-in for FFImageLoading.Svg.Platform.SvgDataResolver (Xamarin.FFImageLoading.Svg.Forms): marks an
// image's data as SVG, to be drawn at the image's own size.
using FFImageLoading.Work;

namespace FFImageLoading.Svg.Platform
{
	public class SvgDataResolver : IDataResolver
	{
	}
}
