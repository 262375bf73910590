// Stand-in phone class for NormeZo.UIComponents.Droid's PlatformAccessibilityService_Android
// (Utils/Accessibility/PlatformAccessibilityService_Android.cs), the IPlatformAccessibility that
// NormeZo.UIComponents' AccessibilityUtils gets from Forms' DependencyService: as the Android class,
// it moves no focus (the phone runs no screen reader).
using NormeZo.UIComponents.Utils.Accessibility;
using Xamarin.Forms;

namespace StandIn.Phone
{
	public class PlatformAccessibilityService : IPlatformAccessibility
	{
		public void FocusOnElement(VisualElement element)
		{
		}
	}
}
