// Stand-in for SkiaSharp.Views.Forms.SKCanvasView (SkiaSharp.Views.Forms): a Forms view drawn by its
// PaintSurface handlers on a SkiaSharp raster surface the size of the view in pixels. The surface is
// kept between paints while the size stays the same. Touches come in through SendTouch (on a phone,
// from the platform renderer).
using System;
using Xamarin.Forms;

namespace SkiaSharp.Views.Forms
{
	public class SKCanvasView : View
	{
		private SKSurface _surface;
		private SKImageInfo _info;

		public event EventHandler<SKPaintSurfaceEventArgs> PaintSurface;

		public event EventHandler<SKTouchEventArgs> Touch;

		public bool EnableTouchEvents { get; set; }

		// Paints now; a view not laid out yet has nothing to paint.
		public void InvalidateSurface()
		{
			var scale = Device.Info.ScalingFactor;
			var width = (int)Math.Ceiling(Width * scale);
			var height = (int)Math.Ceiling(Height * scale);
			if (width <= 0 || height <= 0)
				return;

			if (_surface == null || _info.Width != width || _info.Height != height)
			{
				_surface?.Dispose();
				_info = new SKImageInfo(width, height);
				_surface = SKSurface.Create(_info);
			}

			PaintSurface?.Invoke(this, new SKPaintSurfaceEventArgs(_surface, _info));
			_surface.Canvas.Flush();
		}

		// Touches reach the handlers only when EnableTouchEvents is set.
		public void SendTouch(SKTouchAction actionType)
		{
			if (EnableTouchEvents)
				Touch?.Invoke(this, new SKTouchEventArgs(actionType));
		}
	}
}
