namespace prinevio.Sources.Pages.Constants
{
    /// <summary>
    /// Image resource names (without extension) the visio prerequisite views show; the same assets
    /// as UIConstantsV2's icons.
    /// </summary>
    public static class ImageConstant
    {
        public const string ICON_BROADBAND = UIConstantsV2.ICON_BROADBAND;
        public const string ICON_PHONE_WITH_APP = UIConstantsV2.ICON_PHONE_WITH_APP;
    }
}
