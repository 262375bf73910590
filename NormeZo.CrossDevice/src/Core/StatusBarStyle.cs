namespace NormeZo.CrossDevice.Core
{
    /// <summary>
    /// Colour of the status bar text and icons: Dark on a light bar, Light on a dark bar.
    /// </summary>
    public enum StatusBarStyle
    {
        Dark,
        Light,
    }
}
