using NormeZo.CrossDevice;
using Xamarin.Forms;

namespace NormeZo.UIComponents.Views.Layouts
{
    /// <summary>
    /// Strip at the top of a screen as tall as the part of the screen taken by the status bar
    /// (the top screen area inset). On Android the status bar sits outside the app unless it is
    /// transparent, so there the strip is empty unless AndroidHasTransparentStatusBar is set.
    /// </summary>
    public class UIHeaderLayout : StackLayout
    {
        public static readonly BindableProperty AndroidHasTransparentStatusBarProperty = BindableProperty.Create(nameof(AndroidHasTransparentStatusBar), typeof(bool), typeof(UIHeaderLayout), false,
            propertyChanged: (bindable, oldValue, newValue) => ((UIHeaderLayout)bindable).UpdateHeight());

        public UIHeaderLayout()
        {
            Spacing = 0;
            UpdateHeight();
        }

        public bool AndroidHasTransparentStatusBar
        {
            get => (bool)GetValue(AndroidHasTransparentStatusBarProperty);
            set => SetValue(AndroidHasTransparentStatusBarProperty, value);
        }

        private void UpdateHeight()
        {
            HeightRequest = Device.RuntimePlatform != Device.Android || AndroidHasTransparentStatusBar
                ? CrossDeviceService.ScreenArea.GetScreenAreaInsets().Top
                : 0;
        }
    }
}
