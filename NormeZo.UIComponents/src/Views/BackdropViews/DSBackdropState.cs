/*
 * Backdrop positions full, middle and minimized, plus a dragging state.
 */
namespace NormeZo.UIComponents.Views.BackdropViews
{
    public enum DSBackdropState
    {
        Full = 0,
        Middle = 1,
        Minimized = 2,
        Dragging = 3
    }
}
