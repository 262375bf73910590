/*
 * Renders the carousel page on Android and adds its own native controls over the base
 * CarouselPageRenderer: the bottom navigation bar, an optional skip bar at the top, and an
 * optional exit button shown on the last page. OnElementChanged finds the ViewPager among the base
 * renderer's children, wires it to the bottom bar, and then builds the other controls. If no pager
 * is found, nothing else is set up. Bindable property changes rebuild the control they affect.
 * OnLayout positions every added view by hand in pixels, converting forms sizes from dp through
 * the display density.
 */
using System;
using System.ComponentModel;
using Android.Content;
using Android.Runtime;
using Android.Views;
using SeldeTo.Core.Component;
using SeldeTo.Core.Component.CarouselWithNavigationBar;
using NormeZo.Commons.Components;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using CarouselView = Android.Support.V4.View;

namespace SeldeTo.Core.Droid.Component
{
	public class CarouselWithBottomNavigationBarAndoidRenderer : CarouselPageRenderer
	{
		private BottomBarNavigation _bottomBarNavigator;
		private SkipButtonLayout _skipButtonLayout;
		private CarouselView.ViewPager _viewPager;
		/// <summary>
		/// Null while no exit button exists; the code that shows or hides the button checks this
		/// before touching its view.
		/// </summary>
		private IVisualElementRenderer _navigationExitButtonRenderer;

		public CarouselWithBottomNavigationBarAndoidRenderer()
		{
		}

		protected override void OnElementChanged(ElementChangedEventArgs<CarouselPage> e)
		{
			base.OnElementChanged(e);
			FormsElement = (CarouselWithBottomNavigationBar) e.NewElement;

			//retrieve the native viewpager which is needed to navigate between pages
			_viewPager = null;
			// Takes the first child that is a ViewPager; _viewPager stays null if there is none.
			for (int i = 0, total = ViewGroup.ChildCount; i < total; i++)
			{
				_viewPager = ViewGroup.GetChildAt(i) as CarouselView.ViewPager;

				if (_viewPager != null)
					break;
			}

			if (_viewPager == null)
				return;

			_bottomBarNavigator = new BottomBarNavigation(Context, FormsElement);
			// Subscribes before the pager is assigned; the pager setter registers the bar as
			// page-change listener, so page selections end in HandleOnPageChanged.
			_bottomBarNavigator.PageChanged += HandleOnPageChanged;
			_bottomBarNavigator.ViewPager = _viewPager;
			// With a single page the bar is created and wired but not added as a child view, so no
			// dots or arrows are shown.
			if (FormsElement.Children.Count > 1)
			{
				AddView(_bottomBarNavigator);
			}

			UpdateDisplayMode();
			// true forces the exit button to be rebuilt from the current style and command.
			UpdateNavigationExitButton(true);
			UpdateCarouselHeight();
			UpdateSkipButton();
		}

		protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			base.OnElementPropertyChanged(sender, e);
			// Each group of properties rebuilds only the control it styles; exit button changes
			// rebuild that button with rebuildButton true.
			if (e.PropertyName.Equals(CarouselWithBottomNavigationBar.DisplayModeProperty.PropertyName))
			{
				UpdateDisplayMode();
			}
			else if (e.PropertyName.Equals(CarouselWithBottomNavigationBar.SkipZaltevanNativeButtonStyleProperty.PropertyName)
			         || e.PropertyName.Equals(CarouselWithBottomNavigationBar.SkipButtonContainerBackgroundColorProperty.PropertyName)
			         || e.PropertyName.Equals(CarouselWithBottomNavigationBar.SkipButtonContainerAlphaProperty.PropertyName))
			{
				UpdateSkipButton();
			}
			else if (e.PropertyName.Equals(CarouselWithBottomNavigationBar.NavigationExitButtonStyleProperty.PropertyName)
			         || e.PropertyName.Equals(CarouselWithBottomNavigationBar.NavigationExitButtonLayoutProperty.PropertyName))
			{
				UpdateCarouselHeight();
				UpdateNavigationExitButton(true);
			}
		}

		protected override void OnAttachedToWindow()
		{
			base.OnAttachedToWindow();
			if ((Element as CarouselWithBottomNavigationBar).DisplayMode
			    != SeldeTo.Core.Component.Enum.DisplayType.Normal)
			{
				UpdateDisplayMode();
			}
		}

		protected override void OnLayout(bool changed, int left, int top, int right, int bottom)
		{
			base.OnLayout(changed, left, top, right, bottom);
			// The skip bar spans the full width from the top; its bottom coordinate is the skip
			// button height converted from dp to pixels.
			if (_skipButtonLayout != null)
				_skipButtonLayout.Layout(left, top, right, (int)ValueFromDpToPixel(_skipButtonLayout.SkipButtonHeight));

			int bottomBarWidth = GetBottomBarPxWidth();
			int bottomBarHeight = GetBottomBarPxHeight();
			// Centers the bar horizontally and pins it to the bottom of the pager container; a
			// measured width of 1080 with a bar width of 800 gives x = left + 140.
			int xBottomBarPosition = left + (ViewGroup.MeasuredWidth - bottomBarWidth) / 2;
			int yBottomBarPosition = ViewGroup.MeasuredHeight - bottomBarHeight;
			_bottomBarNavigator.Layout(xBottomBarPosition, yBottomBarPosition,
			                           xBottomBarPosition + bottomBarWidth, yBottomBarPosition + bottomBarHeight);

			if (_navigationExitButtonRenderer != null)
			{
				int exitButtonPxHeight = SizeInPixels(FormsElement.NavigationExitButtonHeight);

				//exit button is either on top of the pagination or at the bottom it depending of the existance of pageIndicator
				int yExitButtonPosition = yBottomBarPosition;
				// Example: bar top at 1700px and an exit height of 48dp at density 2 (96px); with
				// more than one page and Top layout the button starts at 1604, otherwise at 1700
				// over the bar.
				if (HasNavigationView && IsExitButtonIsOnTopOfNavigation)
				{
					yExitButtonPosition -= exitButtonPxHeight;
				}
				
				//I do a little trick to apply the forms padding
				double formsXPaddingToApply = FormsElement.NavigationExitButtonLeftPadding + FormsElement.NavigationExitButtonRightPadding; //xaml relative thickness are in double
				// Forms layout works in dp, so the bar width is converted back to dp and the
				// horizontal padding removed; 800px at density 2 is 400dp, and padding 16 + 16
				// leaves 368dp.
				int exitButtonWidthToApply = (int)ValueFromPixelToDp(bottomBarWidth) - (int)formsXPaddingToApply;
				_navigationExitButtonRenderer.Element.Layout(new Rectangle(0, 0, exitButtonWidthToApply, FormsElement.NavigationExitButtonHeight));
				// With rebuildButton false the existing renderer is kept while the style stays
				// valid; the call re-applies the button's visibility without animation.
				UpdateNavigationExitButton(false);

				//position the native view with x padding applied
				int xExitButtonPosition = xBottomBarPosition + (int)ValueFromDpToPixel(FormsElement.NavigationExitButtonLeftPadding);
				int yExitButtonLayoutPosition = yExitButtonPosition;
				int xLayoutEnd = xExitButtonPosition + (int)ValueFromDpToPixel(exitButtonWidthToApply);
				int yLayoutEnd = yExitButtonPosition + exitButtonPxHeight;
				_navigationExitButtonRenderer.ViewGroup.Layout(xExitButtonPosition, yExitButtonLayoutPosition,
				                                               xLayoutEnd, yLayoutEnd);
			}
		}

		private int GetBottomBarPxWidth()
		{
			// A max width whose pixel value is above -1 caps the bar; for example, 300dp at
			// density 2 gives min(measured width, 600). Otherwise the bar takes the full measured
			// width.
			double maxWidthPx = ValueFromDpToPixel(FormsElement.NavigationMaxWidth);
			if (maxWidthPx > -1F)
			{
				return Convert.ToInt32(Math.Min(ViewGroup.MeasuredWidth, maxWidthPx));
			}

			return ViewGroup.MeasuredWidth;
		}

		private int GetBottomBarPxHeight()
		{
			return SizeInPixels(FormsElement.NavigationHeight);
		}

		private int SizeInPixels(double value)
		{
			return Convert.ToInt32(ValueFromDpToPixel(value));
		}

		private bool HasNavigationView
		{
			// More than one page is also the condition under which OnElementChanged adds the
			// bottom bar as a child.
			get { return _viewPager.Adapter.Count > 1; }
		}

		//useful shourcut to avoid useless cast all over the place
		private CarouselWithBottomNavigationBar FormsElement { get; set; }

		private void UpdateDisplayMode()
		{
		}

		private void UpdateCarouselHeight()
		{
		}

		private bool IsExitButtonIsOnTopOfNavigation
		{
			get
			{
				return _navigationExitButtonRenderer != null && FormsElement.NavigationExitButtonLayout == NavigationExitLayout.Top;
			}
		}

		private void UpdateSkipButton()
		{
			// Only a valid style replaces the skip bar: the old one is removed and disposed, and a
			// new one is built from the current properties. An invalid style leaves any existing
			// bar in place.
			if (FormsElement.IsSkipZaltevanNativeButtonStyleValid)
			{
				if (_skipButtonLayout != null)
				{
					RemoveView(_skipButtonLayout);
					_skipButtonLayout.Dispose();
				}
				_skipButtonLayout = new SkipButtonLayout(Context, FormsElement);
				AddView(_skipButtonLayout);
			}
		}

		private void UpdateNavigationExitButton(bool rebuildButton)
		{
			// The existing renderer is dropped when the style is invalid or a rebuild is
			// requested; a new one is then created only if the style is valid.
			if (!FormsElement.IsNavigationExitButtonStyleValid || rebuildButton)
			{
				if (_navigationExitButtonRenderer != null)
				{
					RemoveView(_navigationExitButtonRenderer.ViewGroup);
					_navigationExitButtonRenderer = null;
				}
			}
			if (FormsElement.IsNavigationExitButtonStyleValid && _navigationExitButtonRenderer == null)
			{
				ZaltevanNativeButton forsElement = new ZaltevanNativeButton();
				forsElement.Style = FormsElement.NavigationExitButtonStyle;
				forsElement.Command = FormsElement.NavigationExitButtonCommand;

				_navigationExitButtonRenderer = RendererFactory.GetRenderer(forsElement);
				AddView(_navigationExitButtonRenderer.ViewGroup);
			}
			UpdateNavigationExitButtonVisibility(false);
		}

		private void UpdateNavigationExitButtonVisibility(bool animated)
		{
			if (_navigationExitButtonRenderer != null)
			{
				// Shown on the last page or beyond; a missing adapter hides it.
				if (_viewPager.Adapter != null && _viewPager.CurrentItem >= _viewPager.Adapter.Count - 1)
				{
					ShowExitButton(animated);
				}
				else
				{
					HideExitButton(animated);
				}
			}
		}

		private void ShowExitButton(bool animated)
		{
			// Made visible before the fade starts, so the alpha animation can be seen.
			_navigationExitButtonRenderer.ViewGroup.Visibility = ViewStates.Visible;
			if (animated)
			{
				_navigationExitButtonRenderer.ViewGroup.Animate()
				                             .Alpha(1F)
				                             .SetDuration((long)FormsElement.NavigationExitButtonAnimationDuration)
				                             .Start();
			}
			else
			{
				_navigationExitButtonRenderer.ViewGroup.Alpha = 1F;
			}
		}

		private void HideExitButton(bool animated)
		{
			if (animated)
			{
				// Visibility switches to Invisible only after the fade to 0 ends, through
				// FooterSetVisibilityRunnable.
				_navigationExitButtonRenderer.ViewGroup.Animate()
				                             .Alpha(0F)
				                             .WithEndAction(
					                             new FooterSetVisibilityRunnable(_navigationExitButtonRenderer, ViewStates.Invisible))
				                             .SetDuration((long)FormsElement.NavigationExitButtonAnimationDuration)
				                             .Start();
			}
			else
			{
				_navigationExitButtonRenderer.ViewGroup.Alpha = 0F;
				_navigationExitButtonRenderer.ViewGroup.Visibility = ViewStates.Invisible;
			}
		}

		private void HandleOnPageChanged()
		{
			UpdateNavigationExitButtonVisibility(true);
		}

		private double ValueFromDpToPixel(double dpValue)
		{
			// Converts dp to pixels, for example 16dp at density 2.5 is 40px; ValueFromPixelToDp
			// divides by the same factor.
			return dpValue * Resources.DisplayMetrics.Density;
		}

		private double ValueFromPixelToDp(double pixelValue)
		{
			return pixelValue / Resources.DisplayMetrics.Density;
		}

		/// <summary>
		/// Java runnable passed to WithEndAction. It checks its renderer and that renderer's view
		/// for null before setting the visibility, and any exception thrown while doing so is
		/// caught and ignored.
		/// </summary>
		class FooterSetVisibilityRunnable : Java.Lang.Object, Java.Lang.IRunnable
		{
			readonly IVisualElementRenderer _renderer;
			readonly ViewStates _visibility;

			public FooterSetVisibilityRunnable(IVisualElementRenderer renderer, ViewStates visibility)
			{
				_renderer = renderer;
				_visibility = visibility;
			}

			public void Run()
			{
				try
				{
					if (_renderer != null && _renderer.ViewGroup != null)
					{
						_renderer.ViewGroup.Visibility = _visibility;
					}
				}
				catch (Exception)
				{
				}
			}
		}
	}
}
