/*
 * Immutable pair of a status bar style and background color, fixed at construction and compared by
 * reference in the pilot service.
 */
using NormeZo.CrossDevice.Core;
using Xamarin.Forms;

namespace prinevio.Sources.Services.StatusBars
{
    public class StatusBarConfiguration
    {
        public StatusBarStyle StatusBarStyle { get; }
        public Color BackgroundColor { get; }

        public StatusBarConfiguration(StatusBarStyle statusBarStyle, Color backgroundColor)
        {
            StatusBarStyle = statusBarStyle;
            BackgroundColor = backgroundColor;
        }
    }
}
