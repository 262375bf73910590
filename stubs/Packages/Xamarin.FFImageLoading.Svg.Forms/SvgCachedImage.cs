// Stand-in for FFImageLoading.Svg.Forms.SvgCachedImage (Xamarin.FFImageLoading.Svg.Forms): a CachedImage
// whose sources are SVG images.
using FFImageLoading.Forms;

namespace FFImageLoading.Svg.Forms
{
	public class SvgCachedImage : CachedImage
	{
	}
}
