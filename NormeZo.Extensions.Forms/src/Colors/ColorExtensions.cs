using Xamarin.Forms;

namespace NormeZo.Extensions.Forms.Colors
{
	/// <summary>
	/// Extends xamarin.forms colors to give some extra functionality.
	/// </summary>
	public static class ColorExtensions
	{
		/// <summary>
		/// Returns UINT form.
		/// </summary>
		/// <param name="color">Color.</param>
		/// <returns>Return UINT.</returns>
		public static uint ToUintRGB(this Color color)
		{
			// Each channel is scaled from 0–1 and truncated, so 0.5 becomes 127.
			var red = (uint)(color.R*255);
			var green = (uint)(color.G*255);
			var blue = (uint)(color.B*255);

			// Packs as 0xRRGGBB and drops alpha; R=1, G=0.5, B=0 gives 0xFF7F00.
			return (red << 16) + (green << 8) + blue;
		}
	}
}
