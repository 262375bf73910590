/*
 * Holds the PIN keypad's sizes and spacings. Each value is picked once per process from whether
 * the display is shorter than 1136 pixels. Each radius is half the matching size, truncated to
 * int.
 */
namespace prinevio.Sources.Pages.Auth.PinCode.Components.Constants
{
    public static class PinCodeKeypadConstants
    {
        /// <summary>
        /// Static initializers run in textual order, so this field must stay above the fields that
        /// read it; otherwise they would see false.
        /// </summary>
        private static readonly bool IS_SMALL_DISPLAY_DEVICE = NormeZo.CrossDevice.CrossDeviceService.DisplayInfo.HeightPixels < 1136;

        public static readonly double KEYPAD_ITEM_SIZE = PinCodeKeypadConstants.IS_SMALL_DISPLAY_DEVICE ? 72 : 74;
        /// <summary>
        /// The cast applies before the division, so 72 gives 36 and 74 gives 37.
        /// </summary>
        public static readonly int KEYPAD_ITEM_RADIUS = (int)PinCodeKeypadConstants.KEYPAD_ITEM_SIZE / 2;

        public static readonly double DOT_SIZE = 14;
        public static readonly int DOT_RADIUS = (int)PinCodeKeypadConstants.DOT_SIZE / 2;

        public static readonly double KEYPAD_CONTAINER_SPACING = PinCodeKeypadConstants.IS_SMALL_DISPLAY_DEVICE ? 9 : 14;
        public static readonly double KEYPAD_CONTAINER_TOP_MARGIN = PinCodeKeypadConstants.IS_SMALL_DISPLAY_DEVICE ? 2 : 10;

        public static readonly double CONTENT_LAYOUT_SPACING = PinCodeKeypadConstants.IS_SMALL_DISPLAY_DEVICE ? 9 : 15;
        public static readonly double CONTENT_LAYOUT_MAX_WIDTH = 291;
    }
}
