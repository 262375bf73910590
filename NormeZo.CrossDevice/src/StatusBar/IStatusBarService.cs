using NormeZo.CrossDevice.Core;

namespace NormeZo.CrossDevice.StatusBar
{
    public interface IStatusBarService
    {
        /// <summary>
        /// Set the color of the statusbar
        /// </summary>
        void SetStatusBarBackgroundColor(uint rgb);

        /// <summary>
        /// Undoes SetStatusBarBackgroundColor, returning the bar to its platform default.
        /// </summary>
        void ResetToDefault();

        void SetStatusBarStyle(StatusBarStyle statusBarStyle);
    }
}
