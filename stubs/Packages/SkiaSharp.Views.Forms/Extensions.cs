// Stand-in for SkiaSharp.Views.Forms.Extensions (SkiaSharp.Views.Forms): Forms colours as SkiaSharp colours.
using Xamarin.Forms;

namespace SkiaSharp.Views.Forms
{
	public static class Extensions
	{
		// Forms keeps each channel as 0..1, SkiaSharp as 0..255.
		public static SKColor ToSKColor(this Color color) =>
			new SKColor((byte)(color.R * 255), (byte)(color.G * 255), (byte)(color.B * 255), (byte)(color.A * 255));
	}
}
