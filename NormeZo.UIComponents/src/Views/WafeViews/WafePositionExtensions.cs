/*
 * Extension predicates sort a WafePosition into left, right, top or bottom groups. Each of the
 * four corner values belongs to one horizontal and one vertical group, and any other value makes
 * all four return false.
 */
namespace NormeZo.UIComponents.Views.WafeViews
{
    public static class WafePositionExtensions
    {
        public static bool IsLeft(this WafePosition position)
        {
            return
                position == WafePosition.TopLeft ||
                position == WafePosition.BottomLeft;
        }

        public static bool IsRight(this WafePosition position)
        {
            return
                position == WafePosition.TopRight ||
                position == WafePosition.BottomRight;
        }

        public static bool IsTop(this WafePosition position)
        {
            return
                position == WafePosition.TopLeft ||
                position == WafePosition.TopRight;
        }

        public static bool IsBottom(this WafePosition position)
        {
            return
                position == WafePosition.BottomLeft ||
                position == WafePosition.BottomRight;
        }
    }
}
