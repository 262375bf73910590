/*
 * Returns the Forms renderer already attached to a VisualElement, or creates one with the given
 * context and attaches it so that later calls reuse it.
 */
using Android.Content;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

namespace prinevio.Droid.Sources.Extension
{
	public static class VisualElementExtensions
	{
		public static IVisualElementRenderer GetOrCreateRenderer(this VisualElement bindable, Context context)
		{
			var renderer = Platform.GetRenderer(bindable);

			if (renderer == null)
			{
				renderer = Platform.CreateRendererWithContext(bindable, context);
				Platform.SetRenderer(bindable, renderer);
			}

			return renderer;
		}
	}
}
