/*
 * Value-type pair of modal overlay alpha and fade length; Defaults gives alpha 0.4 and fade length
 * 300.
 */
namespace NormeZo.UIComponents.Views.DynamicViews.Internal
{
	public struct ModalOverlaySettings
	{
		public double OverlayAlpha { get; set; }

		public uint OverlayFadeLength { get; set; }

		public static ModalOverlaySettings Defaults()
		{
			return new ModalOverlaySettings
			{
				OverlayAlpha = 0.4d,
				OverlayFadeLength = 300
			};
		}
	}
}
