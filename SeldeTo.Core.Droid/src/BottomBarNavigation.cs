/*
 * Builds the carousel's native bottom bar: a dots indicator between a previous and a next icon
 * button. Each button is rendered from a forms button whose command moves the ViewPager by one
 * page. The owner must assign ViewPager after construction. The setter hands the pager to the dots
 * indicator and registers this bar as the pager's page-change listener. On each page selection the
 * bar hides the edge buttons, redraws the dots and raises PageChanged. OnLayout sizes the buttons
 * from the icon widths plus horizontal padding and gives the dots the space between them.
 */
using System;
using Android.Content;
using Android.Content.Res;
using Android.Views;
using Android.Widget;
using SeldeTo.Core.Component;
using NormeZo.Commons.Components;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using CarouselView = Android.Support.V4.View;
using RelativeLayout = Android.Widget.RelativeLayout;

namespace SeldeTo.Core.Droid.Component
{
	public sealed class BottomBarNavigation : RelativeLayout, CarouselView.ViewPager.IOnPageChangeListener
	{
		/// <summary>
		/// Native views of the two button renderers; OnLayout positions them by hand and
		/// UpdateButtonVisibility toggles them per page.
		/// </summary>
		private readonly ViewGroup _nativeLeftButtonView;
		private readonly ViewGroup _nativeRightButtonView;

		private DotsPageIndicator _dotsPageIndicator;
		private CarouselView.ViewPager _viewPager;

		public BottomBarNavigation(Context context, CarouselWithBottomNavigationBar formsElement) : this(context, formsElement, -1)
		{
		}

		/// <summary>
		/// Starts with an empty handler, so it can be raised without a null check; the carousel
		/// renderer subscribes to it to update its exit button.
		/// </summary>
		public event Action PageChanged = () => { };

		public BottomBarNavigation(Context context, CarouselWithBottomNavigationBar formsElement, int defStyle) : base(context,
		                                                                                                               null,
		                                                                                                               defStyle)
		{
			FormsElement = formsElement;

			SetBackgroundColor(FormsElement.NavigationColor.ToAndroid());
            _dotsPageIndicator = new DotsPageIndicator(Context, FormsElement);
			AddView(_dotsPageIndicator);

			IVisualElementRenderer nativeLeftButtonRenderer = RendererFactory.GetRenderer(new ZaltevanNativeButton
			                                                                              {
				                                                                              NormalIconSource = FormsElement.PreviousIcon,
				                                                                              IconWidthRequest = FormsElement.PreviousIconWidth,
				                                                                              IconHeightRequest = FormsElement.PreviousIconHeight,
				                                                                              Command = new Command((sender) =>
				                                                                              {
					                                                                              // The lambda reads the ViewPager property only when
					                                                                              // tapped, so the pager must be assigned before the
					                                                                              // button is used; this button is invisible on page
					                                                                              // 0, so stepping back is offered only from later
					                                                                              // pages.
					                                                                              ViewPager.CurrentItem =
						                                                                              ViewPager.CurrentItem - 1;
				                                                                              })
			                                                                              });
			_nativeLeftButtonView = nativeLeftButtonRenderer.ViewGroup;
			AddView(_nativeLeftButtonView);

			IVisualElementRenderer nativeRightButtonRenderer = RendererFactory.GetRenderer(new ZaltevanNativeButton
			                                                                               {
				                                                                               NormalIconSource = FormsElement.NextIcon,
				                                                                               IconWidthRequest = FormsElement.NextIconWidth,
				                                                                               IconHeightRequest = FormsElement.NextIconHeight,
				                                                                               Command = new Command((sender) =>
				                                                                               {
					                                                                               // Moves one page forward; UpdateButtonVisibility
					                                                                               // hides this button on the last page.
					                                                                               ViewPager.CurrentItem =
						                                                                               ViewPager.CurrentItem + 1;
				                                                                               })
			                                                                               });
			_nativeRightButtonView = nativeRightButtonRenderer.ViewGroup;
			AddView(_nativeRightButtonView);
		}

		private CarouselWithBottomNavigationBar FormsElement { get; set; }

		public CarouselView.ViewPager ViewPager
		{
			get { return _viewPager; }
			set
			{
				// The value must be non-null because the listener is registered on it; the dots
				// indicator draws from this same pager instance.
				_viewPager = value;
				_dotsPageIndicator.ViewPager = value;
				_viewPager.AddOnPageChangeListener(this);
			}
		}

		public void OnPageScrollStateChanged(int state)
		{
		}

		public void OnPageScrolled(int position, float positionOffset, int positionOffsetPixels)
		{
		}

		public void OnPageSelected(int position)
		{
			// Order: buttons first, then Invalidate so the dots redraw with the new current item,
			// then subscribers are told.
			UpdateButtonVisibility(position);
			_dotsPageIndicator.Invalidate();
			PageChanged();
		}

		protected override void OnLayout(bool changed, int l, int t, int r, int b)
		{
			base.OnLayout(changed, l, t, r, b);

			int barHeight = b - t;
			// Example: icon width 24 with padding 8 + 8 is 40dp, and at density 2 the button is
			// 80px wide.
			double _nativeButtonXPadding = FormsElement.NavigationButtonLeftPadding + FormsElement.NavigationButtonRightPadding;
			int leftButtonWidth = (int)((FormsElement.PreviousIconWidth + _nativeButtonXPadding) * Resources.DisplayMetrics.Density);
			int rightButtonWidth = (int)((FormsElement.NextIconWidth + _nativeButtonXPadding) * Resources.DisplayMetrics.Density);
			int barHeightPx = b - t;
			int barWidthPx = r - l;

			// Coordinates are relative to this bar: the left button starts at x 0, the right
			// button ends at the bar's right edge, and the dots fill the gap, all at full height.
			_dotsPageIndicator.Layout(leftButtonWidth, 0,
									  barWidthPx - rightButtonWidth, barHeightPx);
			_nativeLeftButtonView.Layout(0, 0,
			                             leftButtonWidth, barHeight);
			_nativeRightButtonView.Layout(barWidthPx - rightButtonWidth, 0,
			                              barWidthPx, barHeight);

			// Re-applied on every layout so the buttons match the current page even before any
			// page selection event, such as at first display; it needs ViewPager and its Adapter
			// set.
			UpdateButtonVisibility(ViewPager.CurrentItem);
		}

		private void UpdateButtonVisibility(int currentPage)
		{
			// Invisible keeps the button's space in the layout; with a single page both buttons
			// are hidden, since page 0 is also the last page.
			_nativeLeftButtonView.Visibility = currentPage == 0 ? ViewStates.Invisible : ViewStates.Visible;
			_nativeRightButtonView.Visibility = currentPage == ViewPager.Adapter.Count - 1 ? ViewStates.Invisible : ViewStates.Visible;
		}
	}
}
