/*
 * Declares one call that puts focus on a given VisualElement.
 */
using Xamarin.Forms;

namespace NormeZo.UIComponents.Utils.Accessibility
{
    public interface IPlatformAccessibility
    {
        void FocusOnElement(VisualElement element);
    }
}
