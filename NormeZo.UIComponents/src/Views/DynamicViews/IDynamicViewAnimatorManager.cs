/*
 * Builds dynamic views that animate with a fade or a translate. Each takes an anchor position, an
 * animation length defaulting to 250 and a vertical offset, and the underlying view manager is
 * exposed.
 */
using Xamarin.Forms;
using NormeZo.CrossDevice;
using NormeZo.CrossDevice.Abstraction;

namespace NormeZo.UIComponents.Views.DynamicViews
{
    public interface IDynamicViewAnimatorManager
    {
        IDynamicViewManager ViewManager { get; }

        IDynamicView CreateWithFade(VisualElement view, AbsoluteViewPosition position, uint animationLength = 250, double offsetY = 0);

        IDynamicView CreateWithTranslate(VisualElement view, AbsoluteViewPosition position, uint animationLength = 250, double offsetY = 0);
    }
}
