using NormeZo.CrossDevice;
using Xamarin.Forms;

namespace NormeZo.UIComponents.Views.Layouts
{
    /// <summary>
    /// Strip at the bottom of a screen as tall as the bottom screen area inset, so the content
    /// above it stays clear of the system bar.
    /// </summary>
    public class UIFooterLayout : StackLayout
    {
        public UIFooterLayout()
        {
            Spacing = 0;
            HeightRequest = CrossDeviceService.ScreenArea.GetScreenAreaInsets().Bottom;
        }
    }
}
