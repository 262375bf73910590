using System.ComponentModel;
using Android.Content;
using SeldeTo.Core.Component.Enum;
using SeldeTo.Core.Component.Navigation.Page;
using SeldeTo.Core.Droid.Utils;
using Xamarin.Forms.Platform.Android;
using Color = Android.Graphics.Color;

namespace SeldeTo.Core.Droid.Component
{
	/// <summary>
	/// Switches the screen to fullscreen while the page is in a window and back to normal once it
	/// leaves.
	/// </summary>
	public class FullscreenPageAndoidRenderer : PageRenderer
	{

		public FullscreenPageAndoidRenderer()
		{
		}

		private FullscreenPage FormsElement { get; set; }

		protected override void OnElementChanged(ElementChangedEventArgs<Xamarin.Forms.Page> e)
		{
			base.OnElementChanged(e);
			FormsElement = (FullscreenPage) e.NewElement;
		}

		protected override void OnAttachedToWindow()
		{
			base.OnAttachedToWindow();
			UpdateDisplayMode();
		}

		/// <summary>
		/// Doing it on attached and detached event since Piod layout is overlaping carousel
		/// </summary>
		private void UpdateDisplayMode()
		{
			PeDisplayMode.UpdateDisplayMode(ViewGroup.Context, DisplayType.Fullscreen);
		}

		protected override void OnDetachedFromWindow()
		{
			// The display mode is restored before the base OnDetachedFromWindow runs.
			PeDisplayMode.UpdateDisplayMode(ViewGroup.Context, DisplayType.Normal);
			base.OnDetachedFromWindow();
		}
	}
}
