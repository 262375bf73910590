using Xamarin.Forms;

namespace NormeZo.UIComponents.Utils.Accessibility
{
    /// <summary>
    /// Set of utilities that ease accessibility in Xamarin.Forms
    /// </summary>
    public static class AccessibilityUtils
    {
        /// <summary>
        /// Resolved once when the class is first used, so the platform implementation must be
        /// registered before then.
        /// </summary>
        private static readonly IPlatformAccessibility _accessibilityService = DependencyService.Get<IPlatformAccessibility>();

        public static void FocusOnElement(VisualElement element)
        {
            _accessibilityService.FocusOnElement(element);
        }
    }
}
