/*
 * Sets a HeaderLayout's requested height to the Android status bar height in dp when a transparent
 * status bar is requested, and to 0 otherwise. The height is set when the element is attached and
 * again whenever that property changes.
 */
using System.ComponentModel;
using Android.Content;
using SeldeTo.Core.Component;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Build = Android.OS.Build;
using Math = System.Math;

namespace SeldeTo.Core.Droid.Component
{
	public class HeaderLayoutRenderer : VisualElementRenderer<StackLayout>
	{
        public HeaderLayoutRenderer()
		{
		}


		public HeaderLayout FormsObject
		{
			get { return (HeaderLayout) Element; }
		}

		protected override void OnElementChanged(ElementChangedEventArgs<StackLayout> e)
		{
			base.OnElementChanged(e);
			if (FormsObject != null && ViewGroup != null)
			{
				HandleStatusBarChange();
			}
		}

		protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			base.OnElementPropertyChanged(sender, e);
			if (e.PropertyName.Equals(HeaderLayout.AndroidHasTransparentStatusBarProperty.PropertyName))
			{
				HandleStatusBarChange();
			}
		}

		private double StatusBarHeightRequest
		{
			get
			{
				double result = 0;
				// Looks up the system status bar dimension; if the resource is missing the height
				// stays 0. Example: 48px at density 2 becomes 24.
				var resourceId = Resources.GetIdentifier("status_bar_height", "dimen", "android");
				if (resourceId > 0)
				{
					result = Resources.GetDimensionPixelSize(resourceId) / Resources.DisplayMetrics.Density;
				}
				return result;
			}
		}

		private void HandleStatusBarChange()
		{
			// Below API level 21 the height request is left unchanged.
			if (FormsObject != null && (int)Build.VERSION.SdkInt >= 21)
			{
				if (FormsObject.AndroidHasTransparentStatusBar)
				{
					FormsObject.HeightRequest = StatusBarHeightRequest;
				}
				else
				{
					FormsObject.HeightRequest = 0;
				}
			}
		}
	}
}
