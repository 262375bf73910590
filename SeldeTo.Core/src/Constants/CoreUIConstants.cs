/*
 * Collects shared UI values: a one-pixel size that is read on each access, and four font family
 * names resolved once from the cross-device font service.
 */
using NormeZo.CrossDevice;
using NormeZo.CrossDevice.Fonts.Extensions;
using NormeZo.UIComponents.Utils;

namespace SeldeTo.Core.Constants {
		internal static class CoreUIConstants {

				public static double OnePixel => PixelUtils.OnePixel;

				/// <summary>
				/// Each name is computed once, when the class is initialized, and is not re-read
				/// later.
				/// </summary>
				public static readonly string FONT_FAMILY_REGULAR = CrossDeviceService.Font.Regular();
				public static readonly string FONT_FAMILY_BOLD = CrossDeviceService.Font.Bold();
				public static readonly string FONT_FAMILY_MEDIUM = CrossDeviceService.Font.Medium();
				public static readonly string FONT_FAMILY_LIGHT = CrossDeviceService.Font.Light();


		}
}
