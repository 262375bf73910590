// Stand-in for FFImageLoading.Forms.CachedImage (Xamarin.FFImageLoading.Forms): a Xamarin.Forms Image
// with the loading options the project sets. Source, sizes and layout are the Image's own; the fade
// and placeholders are kept here for whatever shows the image (on a phone, the platform renderer).
using Xamarin.Forms;

namespace FFImageLoading.Forms
{
	public class CachedImage : Image
	{
		public static readonly BindableProperty FadeAnimationEnabledProperty =
			BindableProperty.Create(nameof(FadeAnimationEnabled), typeof(bool), typeof(CachedImage), true);

		public static readonly BindableProperty FadeAnimationForCachedImagesProperty =
			BindableProperty.Create(nameof(FadeAnimationForCachedImages), typeof(bool), typeof(CachedImage), true);

		// Fade the image in when it appears.
		public bool FadeAnimationEnabled
		{
			get { return (bool)GetValue(FadeAnimationEnabledProperty); }
			set { SetValue(FadeAnimationEnabledProperty, value); }
		}

		// Fade in also when the image comes from the cache.
		public bool FadeAnimationForCachedImages
		{
			get { return (bool)GetValue(FadeAnimationForCachedImagesProperty); }
			set { SetValue(FadeAnimationForCachedImagesProperty, value); }
		}

		// Length of the fade, in milliseconds.
		public int FadeAnimationDuration { get; set; }

		// Shown while Source loads.
		public ImageSource LoadingPlaceholder { get; set; }

		// Shown when Source can't be loaded.
		public ImageSource ErrorPlaceholder { get; set; }
	}
}
