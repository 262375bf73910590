using Android.Content;
using Android.Graphics;
using Android.Views;
using NormeZo.Commons.Components;
using NormeZo.Commons.Droid.Utils;
using Xamarin.Forms.Platform.Android;
using Rect = Android.Graphics.Rect;

namespace NormeZo.Commons.Droid.Components
{
	/// <summary>
	/// Xamarin.Forms Image Renderer extended
	/// </summary>
	public class ZaltevanImageRenderer : Xamarin.Forms.Platform.Android.ImageRenderer
	{
		/// <inheritdoc />
		public ZaltevanImageRenderer()
		{
		}

		/// <summary>
		/// Draw the child
		/// </summary>
		protected override bool DrawChild(Canvas canvas, global::Android.Views.View child, long drawingTime)
		{
			// Every child draw goes through the rounding and border step.
			return AddRoundAndThicknessEffect(canvas, child, drawingTime);
		}

		/// <summary>
		/// Sets the background color.
		/// We want the parent view to manage it if border corner radius parameter is on.
		/// </summary>
		/// <param name="color">Background color.</param>
		public override void SetBackgroundColor(Color color)
		{
			// With rounded corners the view's own background stays transparent so no square
			// corners show outside the rounded clip; the color is painted on the child instead.
			if (FormsObject.CornerRadius > 0)
			{
				base.SetBackgroundColor(Color.Transparent);
			}
			else
			{
				base.SetBackgroundColor(color);
			}
		}

		/// <summary>
		/// Adds the round and thickness effect.
		/// Display the image with round effect and thickness if needed.
		/// </summary>
		/// <returns><c>true</c>, if round and thickness effect was added, <c>false</c> otherwise.</returns>
		/// <param name="canvas">Canvas.</param>
		/// <param name="child">Child.</param>
		/// <param name="drawingTime">Drawing time.</param>
		private bool AddRoundAndThicknessEffect(Canvas canvas, global::Android.Views.View child, long drawingTime)
		{
			var resultDrawChild = true;
			// Rect use to display round effect
			var drawingRect = GetDrawingRect();

			// Apply CornerRadius if needed
			if (FormsObject.CornerRadius > 0)
			{
				// Add a background color on the view
				child.SetBackgroundColor(FormsObject.BackgroundColor.ToAndroid());
				// Saved before the round clip is applied so that the matching Restore removes it
				// before the border is drawn.
				canvas.Save();
				// Add round
				ImageEffectsUtils.AddRoundOn(canvas, drawingRect, FormsObject.BorderThickness, FormsObject.CornerRadius);
			}
			// Draw the child
			resultDrawChild = base.DrawChild(canvas, child, drawingTime);

			// Restore must run only when Save ran, so this test has to match the corner radius
			// test above.
			if (FormsObject.CornerRadius > 0)
			{
				canvas.Restore();
			}

			// Apply BorderThickness if needed
			if (FormsObject.BorderThickness > 0)
			{
				// The border is drawn after Restore, outside the clip, so the round clip does not
				// cut it.
				ImageEffectsUtils.AddThickness(canvas, drawingRect, FormsObject.BorderThickness, FormsObject.CornerRadius, FormsObject.BorderColor.ToAndroid());
			}
			return resultDrawChild;
		}

		/// <summary>
		/// Gets the drawing rect.
		/// </summary>
		/// <returns>The drawing rect.</returns>
		private Rect GetDrawingRect()
		{
			var drawingRect = new Rect();
			GetDrawingRect(drawingRect);
			return drawingRect;
		}

		/// <summary>
		/// Gets the forms object.
		/// </summary>
		/// <value>The forms object.</value>
		private ZaltevanImage FormsObject
		{
			get
			{
				return (ZaltevanImage)Element;
			}
		}
	}
}
