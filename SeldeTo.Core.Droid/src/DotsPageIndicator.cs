/*
 * Draws one dot per ViewPager page, centered in the view, and paints the current page's dot again
 * in the selected color. Both paints take their colors from the forms element once, at
 * construction.
 */
using System;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Views;
using SeldeTo.Core.Component;
using Xamarin.Forms.Platform.Android;
using CarouselView = Android.Support.V4.View;

namespace SeldeTo.Core.Droid.Component
{
	public sealed class DotsPageIndicator : View
	{
		private readonly Paint _dotNotSelected;
		private readonly Paint _dotSelected;

		public DotsPageIndicator(Context context, CarouselWithBottomNavigationBar formsElement) : this(context, formsElement, -1)
		{
		}

		public DotsPageIndicator(Context context, CarouselWithBottomNavigationBar formsElement, int defStyle) : base(context, null, defStyle)
		{
			FormsElement = formsElement;

			_dotNotSelected = new Paint(PaintFlags.AntiAlias);
			_dotNotSelected.StrokeWidth = 1F;
			_dotNotSelected.Color = FormsElement.PageIndicatorNormalColor.ToAndroid();

			_dotSelected = new Paint(PaintFlags.AntiAlias);
			_dotSelected.StrokeWidth = 1F;
			_dotSelected.Color = FormsElement.PageIndicatorSelectedColor.ToAndroid();
		}

		private CarouselWithBottomNavigationBar FormsElement { get; set; }

		public CarouselView.ViewPager ViewPager { get; set; }

		protected override void OnDraw(Canvas canvas)
		{
			base.OnDraw(canvas);

			//View.OnDraw may be called before Attached
			if (ViewPager == null)
				return;

			var count = ViewPager.Adapter.Count;
			// With no pages nothing is drawn.
			if (count == 0)
				return;

			const float pressedRadiusPixel = 4F;
			// The radius is 4 scaled by the display density, and the dots are 14 density-scaled
			// units apart.
			float pressedRadiusDp = pressedRadiusPixel * Resources.DisplayMetrics.Density;
			int dotSpacing = (int)(14F * Resources.DisplayMetrics.Density);
			// Centers the row: with width 300, density 2 and 3 pages, the spacing is 28 and startX
			// is (300 - 56) / 2 = 122, giving dots at 122, 150 and 178.
			int startX = Convert.ToInt32((Width - (count - 1) * dotSpacing) / 2);
			int y = Height / 2;

			for (int i = 0; i < count; i++)
			{
				int x = startX + i * dotSpacing;

				// Every dot is drawn first with the normal paint; the current one is then drawn
				// again on top with the selected paint.
				canvas.DrawCircle(x, y, pressedRadiusDp, _dotNotSelected);
				if (ViewPager.CurrentItem == i)
				{
					canvas.DrawCircle(x, y, pressedRadiusDp, _dotSelected);
				}
			}
		}
	}
}
