/*
 * Scroll direction for a navigation bar: up, down or none.
 */
namespace NormeZo.UIComponents.Views.NavigationBars.Internals
{
    public enum NavigationBarScrollDirection
    {
        Up,
        Down,
        None
    }
}
