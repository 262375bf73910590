// Stand-in phone class for the Android StyleableStatusBarService that NormeZo.CrossDevice.Droid's CrossDeviceService
// creates when the styleable status bar is enabled (not in the repo): the same class, name and
// namespace. It is the stand-in StatusBarService that also keeps the style of the bar's text.
using NormeZo.CrossDevice.Core;

namespace NormeZo.CrossDevice.StatusBar
{
    public class StyleableStatusBarService : StatusBarService
    {
        public StatusBarStyle Style { get; private set; }

        public override void SetStatusBarStyle(StatusBarStyle statusBarStyle)
        {
            Style = statusBarStyle;
        }
    }
}
