// Stand-in for SkiaSharp.Views.Forms' event arguments (SkiaSharp.Views.Forms): the surface to paint and
// its size, and a touch on the canvas.
using System;

namespace SkiaSharp.Views.Forms
{
	public class SKPaintSurfaceEventArgs : EventArgs
	{
		public SKPaintSurfaceEventArgs(SKSurface surface, SKImageInfo info)
		{
			Surface = surface;
			Info = info;
		}

		public SKSurface Surface { get; }

		public SKImageInfo Info { get; }
	}

	public enum SKTouchAction
	{
		// The finger left the screen.
		Released,
	}

	public class SKTouchEventArgs : EventArgs
	{
		public SKTouchEventArgs(SKTouchAction actionType)
		{
			ActionType = actionType;
		}

		public SKTouchAction ActionType { get; }
	}
}
