// Stand-in phone class for NormeZo.CrossDevice.Droid's Android StatusBarService (StatusBar/StatusBarService.android.cs):
// the same class, name and namespace. The stand-in phone's status bar keeps the colour it is given
// (opaque, as on Android); like the Android class it ignores the style.
namespace NormeZo.CrossDevice.StatusBar
{
    public class StatusBarService : IStatusBarService
    {
        public uint BackgroundColor { get; protected set; }

        public void SetStatusBarBackgroundColor(uint rgb)
        {
            BackgroundColor = 0xFF000000 + (rgb & 0x00FFFFFF);
        }

        public void ResetToDefault()
        {
        }

        public virtual void SetStatusBarStyle(Core.StatusBarStyle statusBarStyle)
        {
        }
    }
}
