/*
 * Builds the skip bar: a full-width horizontal layout with a translucent background from the forms
 * container color and alpha. It holds one native button rendered from a forms button with the skip
 * style. The carousel renderer reads SkipButtonHeight to size this bar, and OnLayout places the
 * button at the right edge.
 */
using Android.Content;
using Android.Content.Res;
using Android.Widget;
using SeldeTo.Core.Component;
using NormeZo.Commons.Components;
using Xamarin.Forms.Platform.Android;

namespace SeldeTo.Core.Droid.Component
{
	public sealed class SkipButtonLayout : LinearLayout
	{
		private readonly ZaltevanNativeButton _formsSkipButton;
		private readonly Android.Views.ViewGroup _nativeSkipButtonView;
		public SkipButtonLayout(Context context, CarouselWithBottomNavigationBar formsElement) : this(context, formsElement, -1)
		{
		}

		public SkipButtonLayout(Context context, CarouselWithBottomNavigationBar formsElement, int defStyle) : base(context, null, defStyle)
		{
			FormsElement = formsElement;

			LayoutParameters = new LayoutParams(LayoutParams.MatchParent, LayoutParams.WrapContent);
			// The container color's alpha is multiplied by SkipButtonContainerAlpha, so a value of
			// 0.5 halves it.
			SetBackgroundColor(FormsElement.SkipButtonContainerBackgroundColor.MultiplyAlpha(FormsElement.SkipButtonContainerAlpha).ToAndroid());

			_formsSkipButton = new ZaltevanNativeButton();
			_formsSkipButton.Style = FormsElement.SkipZaltevanNativeButtonStyle;
			IVisualElementRenderer nativeButtonRenderer = RendererFactory.GetRenderer(_formsSkipButton);
			_nativeSkipButtonView = nativeButtonRenderer.ViewGroup;

			AddView(_nativeSkipButtonView);
		}

		private CarouselWithBottomNavigationBar FormsElement { get; set; }
        
		/// <summary>
		/// Size in dp taken from the forms button's width request; -1 when the button is null.
		/// </summary>
		public double SkipButtonWidth
		{
			get { return _formsSkipButton != null ? _formsSkipButton.WidthRequest : -1; }
		}

		public double SkipButtonHeight
		{
			get { return _formsSkipButton != null ? _formsSkipButton.HeightRequest : -1; }
		}

		/// <summary>
		/// The button's right edge is the r passed in, and its left edge sits its pixel width
		/// before that: r 1080 with width 80dp at density 2 gives left 920. The height is converted
		/// the same way.
		/// </summary>
		protected override void OnLayout(bool changed, int l, int t, int r, int b)
		{
			base.OnLayout(changed, l, t, r, b);
			if (_nativeSkipButtonView != null)
			{
				//align right
				_nativeSkipButtonView.Layout(
					(int)(r - SkipButtonWidth * Resources.DisplayMetrics.Density),
					0,
					r,
					(int)(SkipButtonHeight * Resources.DisplayMetrics.Density));
			}
		}
	}
}
