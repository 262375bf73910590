/*
 * Corner of a wafe view: top-left, top-right, bottom-right or bottom-left.
 */
namespace NormeZo.UIComponents.Views.WafeViews
{
    public enum WafePosition
    {
        TopLeft,
        TopRight,
        BottomRight,
        BottomLeft
    }
}
