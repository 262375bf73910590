namespace NormeZo.CrossDevice.Core
{
    /// <summary>
    /// Each orientation has two names of the same value. Landscape left is the device turned a
    /// quarter to the left, so its home button is on the right.
    /// </summary>
    public enum DeviceOrientation
    {
        UNKNOWN,
        PORTRAIT,
        PORTRAIT_UPSIDEDOWN,
        LANDSCAPE_HOMEBUTTON_RIGHT,
        LANDSCAPE_HOMEBUTTON_LEFT,

        Unknown = UNKNOWN,
        Portrait = PORTRAIT,
        PortraitUpsideDown = PORTRAIT_UPSIDEDOWN,
        LandscapeLeft = LANDSCAPE_HOMEBUTTON_RIGHT,
        LandscapeRight = LANDSCAPE_HOMEBUTTON_LEFT,
    }
}
