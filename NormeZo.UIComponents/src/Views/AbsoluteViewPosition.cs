/*
 * Anchor for a dynamic view: top, bottom, center or default.
 */
namespace NormeZo.UIComponents.Views
{
    public enum AbsoluteViewPosition
    {
        Top,
        Bottom,
        Center,
        Default
    }
}
