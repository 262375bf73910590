namespace NormeZo.CrossDevice.WebView
{
    /// <summary>
    /// Look of the in-app browser tab.
    /// </summary>
    public class WebViewConfiguration
    {
        /// <summary>
        /// Toolbar colour, e.g. "#1B80B9"; null or blank keeps the browser's own.
        /// </summary>
        public string BarBackgroundColorHex { get; set; }

        public bool DisplayTitle { get; set; }

        public bool ShowShareMenuItem { get; set; }
    }
}
