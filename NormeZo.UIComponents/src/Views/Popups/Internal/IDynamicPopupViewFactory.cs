/*
 * Turns a popup and its presentation mode into a dynamic view, with a settable animation length.
 */
using NormeZo.UIComponents.Views.DynamicViews;

namespace NormeZo.UIComponents.Views.Popups.Internal
{
    public interface IDynamicPopupViewFactory
    {
        uint AnimationLength { get; set; }

        IDynamicView CreateDynamicPopup(IPopup popup, PopupPresentationMode presentationMode);
    }
}
