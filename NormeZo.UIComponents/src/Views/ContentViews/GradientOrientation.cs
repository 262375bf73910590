/*
 * Gradient direction, stored as 0 for vertical and 1 for horizontal.
 */
namespace NormeZo.UIComponents.Views.ContentViews
{
    public enum GradientOrientation
    {
        Vertical = 0,
        Horizontal = 1
    }
}
