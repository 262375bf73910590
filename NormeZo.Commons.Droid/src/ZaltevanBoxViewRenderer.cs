using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Util;
using Android.Views;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using NormeZo.Commons.Components;

namespace NormeZo.Commons.Droid.Components
{
	/// <summary>
	/// Xamarin.Forms BoxView render
	/// </summary>
	public class ZaltevanBoxViewRenderer : BoxRenderer
	{
		private Path _path;

		/// <summary>
		/// Initializes a new instance of the <see cref="T:NormeZo.Commons.Droid.Components.ZaltevanBoxViewRenderer"/> class.
		/// </summary>
		public ZaltevanBoxViewRenderer()
		{
		}
		/// <summary>
		/// Raises the element changed event.
		/// if the version is under 4.1 we draw it by software
		/// </summary>
		/// <param name="e">E.</param>
		protected override void OnElementChanged(ElementChangedEventArgs<BoxView> e)
		{
			base.OnElementChanged(e);

			// Below JellyBean, path clipping is drawn with a software layer so the clip in Draw
			// takes effect.
			if (ViewGroup != null && (int)Build.VERSION.SdkInt < (int)BuildVersionCodes.JellyBean)
			{
				SetLayerType(LayerType.Software, null);
			}
		}
		/// <summary>
		/// Draw the element
		/// </summary>
		public override void Draw(global::Android.Graphics.Canvas canvas)
		{
			// Save and Restore bracket the clip so it applies only to this box and not to later
			// drawing on the shared canvas.
			canvas.Save();
			// The path is null until the first size change, and then the box draws unclipped.
			if (_path != null)
			{
				canvas.ClipPath(_path);
			}

			base.Draw(canvas);
			canvas.Restore();
		}
		/// <summary>
		/// Raises the size changed event.
		/// </summary>
		protected override void OnSizeChanged(int w, int h, int oldw, int oldh)
		{
			base.OnSizeChanged(w, h, oldw, oldh);

			var left = 0.0f;
			var top = 0.0f;
			var right = 0.0f;
			var bottom = 0.0f;

			// get margins from the forms element
			var boxView = (ZaltevanBoxView)Element;
			// Forms margins are in dp and are converted to pixels here; without an element the
			// clip covers the full view.
			if (boxView != null)
			{
				var margin = boxView.Margin;
				var resources = Context.Resources;
				left = TypedValue.ApplyDimension(ComplexUnitType.Dip, (float)margin.Left, resources.DisplayMetrics);
				top = TypedValue.ApplyDimension(ComplexUnitType.Dip, (float)margin.Top, resources.DisplayMetrics);
				right = TypedValue.ApplyDimension(ComplexUnitType.Dip, (float)margin.Right, resources.DisplayMetrics);
				bottom = TypedValue.ApplyDimension(ComplexUnitType.Dip, (float)margin.Bottom, resources.DisplayMetrics);
			}

			// Example: a 100 by 50 pixel view with 4 pixels of margin on each side clips to 4,4 to
			// 96,46.
			var rect = new RectF(left, top, w - right, h - bottom);

			_path = new Path();
			_path.AddRect(rect, Path.Direction.Cw);
			_path.Close();
		}
	}
}
