/*
 * Android implementation of IPlatformAccessibility. FocusOnElement has an empty body, so calling
 * it on this platform returns without any effect.
 */
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using NormeZo.UIComponents.Utils.Accessibility;
using Xamarin.Forms;
using XamarinFormsPlatformAndroid = Xamarin.Forms.Platform.Android;

namespace NormeZo.UIComponents.Droid.Utils.Accessibility
{
    public class PlatformAccessibilityService_Android : IPlatformAccessibility
    {
        public void FocusOnElement(VisualElement element)
        {
        }
    }
}
